/*
 * A serializable inspector entry that pairs a ResourceType with its icon sprite and display name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ResourceIconData
{
    public Sprite Sprite;
    public string ResourceName;
    public ResourceType ResourceType;
}
