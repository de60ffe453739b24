/*
 * Detail view for one resource type, showing its icon, localized name, and current versus
 * consumable amounts. The public DisplayResources remembers the chosen type and uses its switch to
 * reach a private overload. C# picks the int overload for Money and Electricity and the
 * ResourceTiers overload for the rest, according to the GameResources field types.
 * OnDisplayResources later redraws the remembered type with fresh values. InitializeSelf must run
 * before any display call so the icon dictionary exists.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.scripts.helpers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ResourceInfoPanel : InitializedBase, IResourceInfoPanel
{
    [SerializeField] private ResourceIconData[] _resourceIconDatas;
    [SerializeField] private Image _iconImage;
    [SerializeField] private TMP_Text _nameText;
    [SerializeField] private TMP_Text _totalText;
    [SerializeField] private TMP_Text _lowText;
    [SerializeField] private TMP_Text _middleText;
    [SerializeField] private TMP_Text _highText;
    [SerializeField] private Button _hideButton;

    private Dictionary<ResourceType, ResourceIconData> _dict;
    private ResourceType _selectedResourceType;

    protected override void InitializeSelf()
    {
        // ToDictionary throws if two inspector entries share a ResourceType.
        _dict = _resourceIconDatas.ToDictionary(x => x.ResourceType, x => x);
        _hideButton.onClick.AddListener(Singleton<UiManager>.Instance.DisplayWorldView);
    }

    /// <summary>
    /// This is a plain indexer lookup, so a type missing from _resourceIconDatas throws
    /// KeyNotFoundException instead of returning null.
    /// </summary>
    public ResourceIconData GetResourceIconData(ResourceType resourceType) => _dict[resourceType];

    /// <summary>
    /// The plain-number form shows "total / consumable", so 120 current and 45 consumable reads
    /// "120 / 45". It also hides the three tier rows.
    /// </summary>
    private void DisplayResources(ResourceType resourceType, int total, int consumable)
    {
        _iconImage.sprite = GetResourceIconData(resourceType).Sprite;
        _nameText.text = resourceType.ToRuString();
        _totalText.text = $"{total} / {consumable}";
        _lowText.gameObject.SetActive(false);
        _middleText.gameObject.SetActive(false);
        _highText.gameObject.SetActive(false);
    }

    /// <summary>
    /// The tiered form reuses the plain form for the icon, name and totals line, then shows the
    /// tier rows again. Each tier row is written consumable first, then current, so Low with 3
    /// consumable and 10 current reads "3 / 10".
    /// </summary>
    private void DisplayResources(ResourceType resourceType, GameManager.ResourceTiers cur, GameManager.ResourceTiers cons)
    {
        DisplayResources(resourceType, cur.Total, cons.Total);
        _lowText.gameObject.SetActive(true);
        _lowText.text = $"{cons.Low} / {cur.Low}";
        _middleText.gameObject.SetActive(true);
        _middleText.text = $"{cons.Medium} / {cur.Medium}";
        _highText.gameObject.SetActive(true);
        _highText.text = $"{cons.High} / {cur.High}";
    }

    public void DisplayResources(ResourceType resourceType, GameManager.GameResources currentResources, GameManager.GameResources consumableResources)
    {
        // The type is stored before the switch so OnDisplayResources can redraw it later. It is
        // stored even when the type falls to the default branch.
        _selectedResourceType = resourceType;
        switch (resourceType)
        {
            case ResourceType.Money:
                DisplayResources(resourceType, currentResources.Money, consumableResources.Money);
                break;
            case ResourceType.Humans:
                DisplayResources(resourceType, currentResources.Humans, consumableResources.Humans);
                break;
            case ResourceType.Water:
                DisplayResources(resourceType, currentResources.Water, consumableResources.Water);
                break;
            case ResourceType.Air:
                DisplayResources(resourceType, currentResources.Air, consumableResources.Air);
                break;
            case ResourceType.Electricity:
                DisplayResources(resourceType, currentResources.Electricity, consumableResources.Electricity);
                break;
            case ResourceType.Food:
                DisplayResources(resourceType, currentResources.Food, consumableResources.Food);
                break;
            // Any other ResourceType is only logged, and the panel keeps its previous contents on
            // screen.
            default:
                Debug.LogError(resourceType);
                break;
        }
    }

    /// <summary>
    /// Redraws the type that was last shown. Before any DisplayResources call, the field holds the
    /// enum's default value.
    /// </summary>
    public void OnDisplayResources(GameManager.GameResources currentResources, GameManager.GameResources consumableResources)
    {
        DisplayResources(_selectedResourceType, currentResources, consumableResources);
    }
}
