/*
 * A summary bar for the six resources, each shown by a ResourceTiersPanel. InitializeSelf
 * initializes every child and routes its click to GameManager.DisplayResources with that child's
 * type. OnDisplayResources copies the current totals into the children.
 */
using UnityEngine;

public class ResourcesPanel : InitializedBase, IResourcesPanel
{
    [SerializeField] private ResourceTiersPanel _money;
    [SerializeField] private ResourceTiersPanel _humans;
    [SerializeField] private ResourceTiersPanel _water;
    [SerializeField] private ResourceTiersPanel _air;
    [SerializeField] private ResourceTiersPanel _electricity;
    [SerializeField] private ResourceTiersPanel _food;

    protected override void InitializeSelf()
    {
        // Each child is initialized here rather than by UiManager, so its icon lookup runs during
        // this panel's setup.
        _money.Initialize();
        _money.OnClick += tt => Singleton<GameManager>.Instance.DisplayResources(tt);

        _humans.Initialize();
        _humans.OnClick += tt => Singleton<GameManager>.Instance.DisplayResources(tt);

        _water.Initialize();
        _water.OnClick += tt => Singleton<GameManager>.Instance.DisplayResources(tt);

        _air.Initialize();
        _air.OnClick += tt => Singleton<GameManager>.Instance.DisplayResources(tt);

        _electricity.Initialize();
        _electricity.OnClick += tt => Singleton<GameManager>.Instance.DisplayResources(tt);

        _food.Initialize();
        _food.OnClick += tt => Singleton<GameManager>.Instance.DisplayResources(tt);
    }

    public void OnDisplayResources(GameManager.GameResources currentResources)
    {
        // Money and Electricity are plain ints in GameResources, while the other four are tiered
        // and contribute only their Total.
        _money.Total = currentResources.Money;
        _humans.Total = currentResources.Humans.Total;
        _water.Total = currentResources.Water.Total;
        _air.Total = currentResources.Air.Total;
        _electricity.Total = currentResources.Electricity;
        _food.Total = currentResources.Food.Total;
    }
}
