/*
 * One clickable resource counter. Setting Total also rewrites the label, and a click raises
 * OnClick with the ResourceType set in the inspector.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ResourceTiersPanel : InitializedBase
{
    [SerializeField] private ResourceType _resourceType;
    [SerializeField] private bool _totalFalse_allTrue;
    [SerializeField] private TMP_Text _totalText;
    [SerializeField] private Image _iconImage;
    [SerializeField] private Button _clickButton;

    private int _total;

    public event System.Action<ResourceType> OnClick;

    public int Total
    {
        get => _total;
        set
        {
            _total = value;
            _totalText.text = _total.ToString();
        }
    }

    protected override void InitializeSelf()
    {
        Total = 0;
        // The icon comes from Singleton<IResourceInfoPanel>, whose lookup must already be built.
        // UiManager initializes ResourceInfoPanel before ResourcesPanel, which initializes this
        // counter.
        _iconImage.sprite = Singleton<IResourceInfoPanel>.Instance.GetResourceIconData(_resourceType).Sprite;
        // The null-conditional invoke makes a click with no subscribers do nothing.
        _clickButton.onClick.AddListener(() => OnClick?.Invoke(_resourceType));
    }
}
