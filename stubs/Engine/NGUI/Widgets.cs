// Stand-in for NGUI's widgets and panel: they hold what the code sets and draw nothing.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
}

public class UIWidget : UIRect
{
    public enum Pivot { Center }

    public Color color { get; set; } = Color.white;
    public int width { get; set; }
    public int height { get; set; }
    public int depth { get; set; }
    public Texture mainTexture { get; set; }
    public Material material { get; set; }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    public void MakePixelPerfect()
    {
    }
}

public class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
    public string spriteName { get; set; }
    public UIAtlas atlas { get; set; }
}

public class UITexture : UIBasicSprite
{
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
    public int fontSize { get; set; }
    public NGUIText.Alignment alignment { get; set; }
    public Color effectColor { get; set; }
}

public class UIPanel : UIRect
{
    public Vector4 baseClipRegion { get; set; }
    public Vector2 clipOffset { get; set; }

    /// <summary>
    /// Always true; NGUI tests the point against the panel's clip region.
    /// </summary>
    public bool IsVisible(Vector3 worldPos)
    {
        return true;
    }
}

public class UIAtlas : MonoBehaviour
{
}
