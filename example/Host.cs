using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity host's part: loads the scene, calls Awake, runs a frame for each command of the
/// player, and prints the screen as text, the stand-in for a renderer.
/// </summary>
public static class Host
{
    public static string Start()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Time.deltaTime = 0.1f;
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        GameScene.Load();
        Engine.Awake();
        return Print();
    }

    /// <summary>
    /// Runs one command as one frame and returns the screen, or says what is wrong with the command:
    /// type FIELD TEXT, click BUTTON, key KEY, mouse X Y BUTTON, scroll AMOUNT, or an empty line.
    /// </summary>
    public static string Play(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        string error;
        switch (words[0])
        {
            case "":
                Engine.Frame();
                break;
            case "type":
                var fieldAndText = rest.Split(' ', 2);
                var field = Find<TMP_InputField>(fieldAndText[0], out error);
                if (field == null)
                    return error;
                field.text = fieldAndText.Length > 1 ? fieldAndText[1] : "";
                Engine.Frame();
                break;
            case "click":
                var button = Find<Button>(rest, out error);
                if (button == null)
                    return error;
                Engine.Frame(mouseButton: 0, pointerOverUi: true, uiEvent: button.onClick.Invoke);
                break;
            case "key" when System.Enum.IsDefined(typeof(KeyCode), rest):
                Engine.Frame(key: System.Enum.Parse<KeyCode>(rest));
                break;
            case "mouse" when Numbers(rest) is { Length: 3 } mouse:
                Input.mousePosition = new Vector3(mouse[0], mouse[1], 0);
                Engine.Frame(mouseButton: (int)mouse[2]);
                break;
            case "scroll" when Numbers(rest) is { Length: 1 } scroll:
                Engine.Frame(scroll: scroll[0]);
                break;
            default:
                return $"unknown command: {line} (commands: type FIELD TEXT, click BUTTON, key KEY, mouse X Y BUTTON, scroll AMOUNT, or an empty line)";
        }

        return Print();
    }

    /// <summary>The visible UI in hierarchy order, then the shown tile layer and the camera.</summary>
    public static string Print()
    {
        var text = new StringBuilder();
        var shown = Shown().ToList();
        foreach (var (item, path, depth) in shown)
        {
            var line = item.GetComponent<Button>() != null ? $"[{ClickName(item, shown)}]" : item.gameObject.name;
            if (item.GetComponent<TMP_InputField>() is { } input)
                line += $" = \"{input.text}\"";
            if (item.GetComponent<TMP_Text>() is { } label)
                line += $": {label.text}";
            if (item.GetComponent<Image>() is { } image)
                line += $" ({image.sprite?.name ?? "none"})";
            text.AppendLine(new string(' ', 2 * depth) + line);
        }

        var gameManager = Singleton<GameManager>.Instance;
        foreach (var mode in System.Enum.GetValues<DisplayLayerMode>())
        {
            var layer = gameManager.GetLayer(mode).transform;
            if (!layer.gameObject.activeSelf)
                continue;
            var tiles = Enumerable.Range(0, layer.childCount).Select(i => layer.GetChild(i).GetComponent<SpriteRenderer>()).ToList();
            text.AppendLine($"layer {mode}: {tiles.Count} tiles");
            foreach (var group in tiles.GroupBy(t => $"{t.sprite?.name} {ColorName(t.color)}").OrderBy(g => g.Key))
                text.AppendLine($"  {group.Key}: {group.Count()}");
            foreach (var tile in tiles.Where(t => t.color != Color.white))
                text.AppendLine($"  {ColorName(tile.color)} tile: {tile.gameObject.name}");
        }

        var camera = Camera.main;
        text.Append($"camera {(Vector2)camera.transform.position} size {camera.orthographicSize:F2}");
        return text.ToString();
    }

    private static string ColorName(Color color) => color == Color.white ? "white" : color == Color.red ? "red" : color.ToString();

    /// <summary>The visible objects under the canvas, with their paths and depths.</summary>
    private static IEnumerable<(Transform item, string path, int depth)> Shown(Transform item = null, string path = "Canvas", int depth = 0)
    {
        item ??= GameScene.Canvas.transform;
        if (!item.gameObject.activeSelf)
            yield break;
        yield return (item, path, depth);
        for (int i = 0; i < item.childCount; i++)
            foreach (var shown in Shown(item.GetChild(i), path + "/" + item.GetChild(i).gameObject.name, depth + 1))
                yield return shown;
    }

    private static string Label(Transform item) =>
        Enumerable.Range(0, item.childCount).Select(i => item.GetChild(i).GetComponent<TMP_Text>()).FirstOrDefault(t => t is not null)?.text;

    /// <summary>A button's label, else its name, else its parent's name and its own where the name is not unique.</summary>
    private static string ClickName(Transform item, List<(Transform item, string path, int depth)> shown) =>
        Label(item) ?? (shown.Count(s => s.item.gameObject.name == item.gameObject.name && s.item.GetComponent<Button>() != null) == 1
            ? item.gameObject.name
            : $"{item.parent.gameObject.name}/{item.gameObject.name}");

    /// <summary>The visible T that NAME names: its object's name, the end of its path, or its label.</summary>
    private static T Find<T>(string name, out string error) where T : Component
    {
        var matches = Shown().Where(s => s.item.GetComponent<T>() != null && (s.path.EndsWith("/" + name) || Label(s.item) == name)).ToList();
        error = matches.Count == 0 ? $"no {typeof(T).Name} \"{name}\" on the screen"
            : matches.Count > 1 ? $"\"{name}\" names {matches.Count} of them on the screen: give the end of its path, as parent/name"
            : null;
        return matches.Count == 1 ? matches[0].item.GetComponent<T>() : null;
    }

    private static float[] Numbers(string text)
    {
        var numbers = text.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)
            .Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        return numbers.Any(float.IsNaN) ? null : numbers;
    }
}
