/*
 * A reusable button that gets its click action, sprite and label at runtime. The icon and text
 * references are optional and are skipped when unassigned.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class IconTextButton : MonoBehaviour
{
    [SerializeField] private Button _button;
    [SerializeField] private Image _icon;
    [SerializeField] private TMP_Text _text;

    public void Initialize(UnityAction onClick, Sprite sprite, string text)
    {
        // AddListener appends, so calling Initialize twice leaves both actions registered.
        _button.onClick.AddListener(onClick);
        if (_icon != null)
        {
            _icon.sprite = sprite;
        }

        if (_text != null)
        {
            _text.text = text;
        }
    }
}
