/*
 * Turns the values typed into the world-generation form into a WorldCreationModel and passes it,
 * with the starting money, to GameManager.CreateWorldWithModel when the generate button is
 * clicked. Initialize registers the click handler once, and a second call returns early so the
 * handler is never added twice.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GenerateWorldPanel : MonoBehaviour, IGenerateWorldPanel
{
    [SerializeField] private Button _generateWorldButton;
    [SerializeField] private TMP_InputField _seedText;
    [SerializeField] private TMP_InputField _sizeText;
    [SerializeField] private TMP_InputField _waterZonesCountText;
    [SerializeField] private TMP_InputField _waterRadiusText;
    [SerializeField] private TMP_InputField _moneyText;

    private bool _initialized = false;

    public void Initialize()
    {
        if (_initialized)
            return;

        _initialized = true;

        _generateWorldButton.onClick.AddListener(() =>
        {
            // Every field must parse as an int. The first one that fails, such as a size of "abc"
            // or an empty field, ends the click silently with no world created.
            if (!int.TryParse(_seedText.text, out var newSeed))
            {
                return;
            }

            if (!int.TryParse(_sizeText.text, out var newSize))
            {
                return;
            }

            if (!int.TryParse(_waterZonesCountText.text, out var newWaterZonesCount))
            {
                return;
            }

            if (!int.TryParse(_waterRadiusText.text, out var newWaterRadius))
            {
                return;
            }

            if (!int.TryParse(_moneyText.text, out var newMoney))
            {
                return;
            }

            // Arguments follow the constructor order: seed, size, water radius, water zone count.
            // The two air values are fixed at 3 and 8 instead of being read from the form.
            var result = new WorldCreationModel(
                newSeed,
                newSize,
                newWaterRadius,
                newWaterZonesCount,
                3,
                8);

            Singleton<GameManager>.Instance.CreateWorldWithModel(result, newMoney);
        });
    }
}
