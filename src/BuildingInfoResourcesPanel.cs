/*
 * Shows a GameResources value as up to six per-resource rows, and hides each row whose amount is
 * zero or empty.
 */
using UnityEngine;

public class BuildingInfoResourcesPanel : MonoBehaviour
{
    [SerializeField] private ResourceTierPanel _money;
    [SerializeField] private ResourceTierPanel _humans;
    [SerializeField] private ResourceTierPanel _water;
    [SerializeField] private ResourceTierPanel _air;
    [SerializeField] private ResourceTierPanel _electricity;
    [SerializeField] private ResourceTierPanel _food;

    /// <summary>
    /// Every row is shown or hidden on each call, so a smaller resource set hides rows left over
    /// from an earlier call.
    /// </summary>
    public void ShowResourcesInfo(GameManager.GameResources res)
    {
        // The int resources (Money and Electricity) show whenever they are nonzero, so negative
        // amounts appear too. The tiered ones below use ResourceTiers.Any, which needs a positive
        // tier, so all-zero or all-negative tiers hide their row.
        if (res.Money != 0)
        {
            _money.gameObject.SetActive(true);
            _money.ShowInfo(ResourceType.Money, res.Money);
        }
        else
        {
            _money.gameObject.SetActive(false);
        }

        // Humans, Water, Air and Food must be non-null here, because Any is called on each of them
        // directly.
        if (res.Humans.Any())
        {
            _humans.gameObject.SetActive(true);
            _humans.ShowInfo(ResourceType.Humans, res.Humans);
        }
        else
        {
            _humans.gameObject.SetActive(false);
        }

        if (res.Water.Any())
        {
            _water.gameObject.SetActive(true);
            _water.ShowInfo(ResourceType.Water, res.Water);
        }
        else
        {
            _water.gameObject.SetActive(false);
        }

        if (res.Air.Any())
        {
            _air.gameObject.SetActive(true);
            _air.ShowInfo(ResourceType.Air, res.Air);
        }
        else
        {
            _air.gameObject.SetActive(false);
        }

        if (res.Electricity != 0)
        {
            _electricity.gameObject.SetActive(true);
            _electricity.ShowInfo(ResourceType.Electricity, res.Electricity);
        }
        else
        {
            _electricity.gameObject.SetActive(false);
        }

        if (res.Food.Any())
        {
            _food.gameObject.SetActive(true);
            _food.ShowInfo(ResourceType.Food, res.Food);
        }
        else
        {
            _food.gameObject.SetActive(false);
        }
    }
}
