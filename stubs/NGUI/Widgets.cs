// Stand-in for NGUI's widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel),
// UIPanel and UIAtlas: components that hold what the game sets (text, sprite name, colour and
// alpha, size, depth, fill) and work out their corners from size and pivot. Nothing is drawn.
// Written for this project from the game's call sites; see README.md.
using UnityEngine;

/// <summary>Anything with an alpha that TweenAlpha can fade: a widget or a panel.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] Color m_color = Color.white;
	[SerializeField] Pivot m_pivot = Pivot.Center;
	[SerializeField] int m_width = 100;
	[SerializeField] int m_height = 100;
	[SerializeField] int m_depth;

	public Color color
	{
		get { return m_color; }
		set { m_color = value; }
	}

	/// <summary>The colour's alpha.</summary>
	public override float alpha
	{
		get { return m_color.a; }
		set { m_color.a = value; }
	}

	public int depth
	{
		get { return m_depth; }
		set { m_depth = value; }
	}

	public int width
	{
		get { return m_width; }
		set { m_width = value; }
	}

	public int height
	{
		get { return m_height; }
		set { m_height = value; }
	}

	public Pivot pivot
	{
		get { return m_pivot; }
		set { m_pivot = value; }
	}

	public void SetDimensions(int w, int h)
	{
		m_width = w;
		m_height = h;
	}

	/// <summary>Sizes the widget to its art in NGUI; there is no art here, so it keeps its size.</summary>
	public virtual void MakePixelPerfect() { }

	/// <summary>Where the pivot sits in the rectangle: (0, 0) bottom-left to (1, 1) top-right.</summary>
	Vector2 pivotOffset
	{
		get
		{
			float x = 0.5f, y = 0.5f;
			if (m_pivot == Pivot.TopLeft || m_pivot == Pivot.Left || m_pivot == Pivot.BottomLeft) x = 0f;
			else if (m_pivot == Pivot.TopRight || m_pivot == Pivot.Right || m_pivot == Pivot.BottomRight) x = 1f;
			if (m_pivot == Pivot.BottomLeft || m_pivot == Pivot.Bottom || m_pivot == Pivot.BottomRight) y = 0f;
			else if (m_pivot == Pivot.TopLeft || m_pivot == Pivot.Top || m_pivot == Pivot.TopRight) y = 1f;
			return new Vector2(x, y);
		}
	}

	/// <summary>The drawn rectangle in the widget's own space: (left, bottom, right, top).</summary>
	public virtual Vector4 drawingDimensions
	{
		get
		{
			Vector2 p = pivotOffset;
			float x0 = 0f - p.x * m_width, y0 = 0f - p.y * m_height;
			return new Vector4(x0, y0, x0 + m_width, y0 + m_height);
		}
	}

	/// <summary>The corners in the widget's own space: bottom-left, top-left, top-right, bottom-right.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 p = pivotOffset;
			float x0 = 0f - p.x * m_width, y0 = 0f - p.y * m_height;
			float x1 = x0 + m_width, y1 = y0 + m_height;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}
}

public abstract class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	[SerializeField] float m_fillAmount = 1f;
	[SerializeField] Flip m_flip = Flip.Nothing;

	/// <summary>How much of the sprite is filled, 0 to 1.</summary>
	public float fillAmount
	{
		get { return m_fillAmount; }
		set { m_fillAmount = Mathf.Clamp01(value); }
	}

	public Flip flip
	{
		get { return m_flip; }
		set { m_flip = value; }
	}
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas m_atlas;
	[SerializeField] string m_spriteName = "";

	public UIAtlas atlas
	{
		get { return m_atlas; }
		set { m_atlas = value; }
	}

	public string spriteName
	{
		get { return m_spriteName; }
		set { m_spriteName = value; }
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture m_texture;

	public Texture mainTexture
	{
		get { return m_texture; }
		set { m_texture = value; }
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string m_text = "";
	[SerializeField] int m_fontSize = 16;
	[SerializeField] Color m_gradientTop = Color.white;
	[SerializeField] Color m_gradientBottom = new Color(0.7f, 0.7f, 0.7f);

	/// <summary>The text as the game set it (NGUI markup such as [b] included).</summary>
	public string text
	{
		get { return m_text; }
		set { m_text = value ?? ""; }
	}

	public int fontSize
	{
		get { return m_fontSize; }
		set { m_fontSize = value; }
	}

	public Color gradientTop
	{
		get { return m_gradientTop; }
		set { m_gradientTop = value; }
	}

	public Color gradientBottom
	{
		get { return m_gradientBottom; }
		set { m_gradientBottom = value; }
	}
}

/// <summary>A group of widgets: its own alpha, draw order and clipping offset.</summary>
public class UIPanel : UIRect
{
	[SerializeField] float m_alpha = 1f;
	[SerializeField] int m_depth;
	[SerializeField] Vector2 m_clipOffset;

	public override float alpha
	{
		get { return m_alpha; }
		set { m_alpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return m_depth; }
		set { m_depth = value; }
	}

	public Vector2 clipOffset
	{
		get { return m_clipOffset; }
		set { m_clipOffset = value; }
	}
}

/// <summary>A sprite sheet that UISprite.atlas points at; there are no sprites in it here.</summary>
public class UIAtlas : MonoBehaviour
{
}
