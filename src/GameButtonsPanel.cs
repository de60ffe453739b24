/*
 * Wires the in-game toolbar buttons to the GameManager singleton when InitializedBase runs setup.
 * The buildings button opens the building selection panel, and each of the eight layer buttons
 * calls DisplayLayer with its own fixed DisplayLayerMode value. The panel keeps no state of its
 * own and only forwards clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameButtonsPanel : InitializedBase, IDisplayLayerPanel
{
    [Header("Ingame Buttons")]
    public Button BuildingsButton;

    [Header("Layers Buttons")]
    public Button NaturalButton;
    public Button WaterButton;
    public Button AirButton;
    public Button ElectricityButton;
    public Button FoodButton;
    public Button CrimeButton;
    public Button HappyButton;
    public Button HealthyButton;

    protected override void InitializeSelf()
    {
        // The method is bound here, so Singleton<GameManager>.Instance is read once during setup
        // and must already exist when UiManager initializes this panel.
        BuildingsButton.onClick.AddListener(Singleton<GameManager>.Instance.DisplayBuildingsPanel);

        // Each layer lambda looks up the GameManager instance again on every click, rather than
        // once during setup.
        NaturalButton.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.DisplayLayer(DisplayLayerMode.Natural);
        });

        WaterButton.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.DisplayLayer(DisplayLayerMode.Water);
        });

        AirButton.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.DisplayLayer(DisplayLayerMode.Air);
        });

        ElectricityButton.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.DisplayLayer(DisplayLayerMode.Electricity);
        });

        FoodButton.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.DisplayLayer(DisplayLayerMode.Food);
        });

        CrimeButton.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.DisplayLayer(DisplayLayerMode.Crime);
        });

        HappyButton.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.DisplayLayer(DisplayLayerMode.Happy);
        });

        HealthyButton.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.DisplayLayer(DisplayLayerMode.Healthy);
        });
    }
}
