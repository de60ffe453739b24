/*
 * UI panel that shows one building's sprite, name and description. Its demolish button passes the
 * building shown last to GameManager.DemolishBuilding.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuildingInfoPanel : InitializedBase
{
    [SerializeField] private Image _image;
    [SerializeField] private TMP_Text _nameText;
    [SerializeField] private TMP_Text _descriptionText;

    [SerializeField] private Button _demolishBuildingButton;

    [SerializeField] private TMP_Text _upgradeDescriptionTexts;
    [SerializeField] private Button[] _upgradeButtons;

    private BuildingInfoBase _building;

    protected override void InitializeSelf()
    {
        // The listener reads _building when clicked, so clicks before the first
        // DisplayBuildingInfo call do nothing.
        _demolishBuildingButton.onClick.AddListener(() =>
        {
            if (_building != null)
                Singleton<GameManager>.Instance.DemolishBuilding(_building);
        });
    }

    public void DisplayBuildingInfo(BuildingInfoBase buildingInfo)
    {
        _building = buildingInfo;
        _image.sprite = buildingInfo.Sprite;
        _nameText.text = buildingInfo.Name;
        _descriptionText.text = buildingInfo.Description;
    }
}
