/*
 * The building menu: a row of category buttons, and one shared grid with a button for every
 * building in every category. InitializeSelf creates all buttons up front, hides the building
 * buttons, and records them per category. Picking a category hides every building button and then
 * shows only that category's buttons. Picking a building moves a red frame onto its button, fills
 * the name, description and resource panels, and tells GameManager which building to place. The
 * close button clears the selection before asking GameManager to close the panel.
 */
using System.Collections.Generic;
using Assets.scripts.helpers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectNewBuildingPanel : InitializedBase
{
    /// <summary>
    /// Set by ShowSelectedNewBuilding and reset to null by ClearSelectedNewBuilding.
    /// </summary>
    private BuildingInfoBase _currentSelectedBuildingInfo;

    [Header("Close button")]
    [SerializeField] private Button _closeButton;

    [Header("Building Categories")]
    [SerializeField] private IconTextButton _categoryButtonPrefab;
    [SerializeField] private HorizontalLayoutGroup _categoriesParent;
    [SerializeField] private IconTextButton _categoryBuildingPrefab;
    [SerializeField] private GridLayoutGroup _categoryBuildingsParent;
    [SerializeField] private Image _selectedRedFrameImage;

    [Header("Selected Building Info")]
    [SerializeField] private TMP_Text _nameText;
    [SerializeField] private TMP_Text _descriptionText;
    
    [SerializeField] private TMP_Text _priceLabelText;
    [SerializeField] private TMP_Text _providedLabelText;

    [Header("Required resources")]
    [SerializeField] private BuildingInfoResourcesPanel _pricePanel;

    [Header("Provided resources")]
    [SerializeField] private BuildingInfoResourcesPanel _providedPanel;

    /// <summary>
    /// Maps each category to the building button objects created for it. All of them sit under the
    /// same grid parent, so only their visibility separates one category from another.
    /// </summary>
    private Dictionary<ResourceType, List<GameObject>> _categoryBuildingButtonsDict;
    /// <summary>
    /// The detail widgets, hidden together when nothing is selected and shown together once a
    /// building is picked.
    /// </summary>
    private List<GameObject> _selectedBuildingInfoGameObjects;

    protected override void InitializeSelf()
    {
        _closeButton.onClick.AddListener(() => {
            ClearSelectedNewBuilding();
            Singleton<GameManager>.Instance.CloseSelectNewBuildingPanel();
        });

        _categoryBuildingButtonsDict = new();

        foreach (var cat in Singleton<BuildingInfosProvider>.Instance.GetAllBuildingCategories())
        {
            var newButton = Instantiate(_categoryButtonPrefab, _categoriesParent.transform);
            // Copied into a local so each category button's lambda keeps its own category.
            var category = cat.Key;
            newButton.Initialize(
                () => {
                    ShowSelectedCategoryBuildings(category);
                    // Switching category hides the frame, since it may still sit on a button that
                    // is now hidden.
                    _selectedRedFrameImage.gameObject.SetActive(false);
                },
                Singleton<UiIconsProvider>.Instance.GetBuildingTypeIcon(category),
                category.ToRuString());

            List<GameObject> currentCategoryButtons = new();
            foreach (var b in cat.Value)
            {
                var buildingButton = Instantiate(_categoryBuildingPrefab, _categoryBuildingsParent.transform);
                var selectedBuildingInfo = b;
                buildingButton.Initialize(
                    () => {
                        _selectedRedFrameImage.gameObject.SetActive(true);
                        // Reparenting puts the frame inside the clicked button. The anchors from 0
                        // to 1 and the zero offsets below then stretch it to cover exactly that
                        // button.
                        _selectedRedFrameImage.transform.SetParent(buildingButton.transform);
                        RectTransform rt = _selectedRedFrameImage.rectTransform;

                        rt.anchorMin = Vector2.zero;
                        rt.anchorMax = Vector2.one;

                        rt.offsetMin = Vector2.zero;
                        rt.offsetMax = Vector2.zero;

                        ShowSelectedNewBuilding(selectedBuildingInfo);
                    },
                    b.Sprite,
                    b.Name);
                // Building buttons start hidden and appear only when their category is picked.
                buildingButton.gameObject.SetActive(false);
                currentCategoryButtons.Add(buildingButton.gameObject);
            }

            // Dictionary.Add throws if a category appears twice.
            _categoryBuildingButtonsDict.Add(category, currentCategoryButtons);
        }

        _selectedRedFrameImage.gameObject.SetActive(false);

        // This list must be filled before ClearSelectedNewBuilding runs just below, because that
        // method iterates it.
        _selectedBuildingInfoGameObjects = new()
        {
            _nameText.gameObject,
            _descriptionText.gameObject,
            _pricePanel.gameObject,
            _providedPanel.gameObject,
            _priceLabelText.gameObject,
            _providedLabelText.gameObject,
        };
        ClearSelectedNewBuilding();
    }

    private void ClearSelectedNewBuilding()
    {
        _currentSelectedBuildingInfo = null;
        _selectedBuildingInfoGameObjects.ForEach(go => go.SetActive(false));
    }

    private void ShowSelectedCategoryBuildings(ResourceType category)
    {
        foreach (var b in _categoryBuildingButtonsDict.Values)
        {
            b.ForEach(btn => btn.SetActive(false));
        }
        foreach (var b in _categoryBuildingButtonsDict[category])
        {
            b.SetActive(true);
        }
    }

    public void ShowSelectedNewBuilding(BuildingInfoBase buildingInfoBase)
    {
        _currentSelectedBuildingInfo = buildingInfoBase;
        _nameText.text = buildingInfoBase.Name;
        _descriptionText.text = buildingInfoBase.Description;
        _pricePanel.ShowResourcesInfo(buildingInfoBase.PriceAndRequirements);
        _providedPanel.ShowResourcesInfo(buildingInfoBase.ProvidedResources);
        // GameManager is told about the selection before the detail widgets are made visible.
        Singleton<GameManager>.Instance.SelectNewBuildingToBuild(_currentSelectedBuildingInfo);
        _selectedBuildingInfoGameObjects.ForEach(go => go.SetActive(true));
    }
}
