/*
 * A small widget that shows one resource either as a single total or as low, medium and high tier
 * values, toggling which text objects are active. Both ShowInfo overloads set the icon from
 * UiIconsProvider, which returns null for a type it does not list.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ResourceTierPanel : MonoBehaviour
{
    [SerializeField] public TMP_Text _total;
    [SerializeField] public TMP_Text _low;
    [SerializeField] public TMP_Text _medium;
    [SerializeField] public TMP_Text _high;

    [SerializeField] private Image _iconImage;

    public void ShowInfo(ResourceType resourceType, GameManager.ResourceTiers resourceTiers)
    {
        // Tier view: the total text is hidden and the three tier texts are shown, each filled from
        // the matching ResourceTiers field.
        _total.gameObject.SetActive(false);
        _low.gameObject.SetActive(true);
        _medium.gameObject.SetActive(true);
        _high.gameObject.SetActive(true);

        _low.text = resourceTiers.Low.ToString();
        _medium.text = resourceTiers.Medium.ToString();
        _high.text = resourceTiers.High.ToString();
        _iconImage.sprite = Singleton<UiIconsProvider>.Instance.GetBuildingTypeIcon(resourceType);
    }

    public void ShowInfo(ResourceType resourceType, int value)
    {
        _total.gameObject.SetActive(true);
        _low.gameObject.SetActive(false);
        _medium.gameObject.SetActive(false);
        _high.gameObject.SetActive(false);

        _total.text = value.ToString();
        _iconImage.sprite = Singleton<UiIconsProvider>.Instance.GetBuildingTypeIcon(resourceType);
    }
}
