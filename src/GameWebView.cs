/*
 * Displays a native web view of a forum page while this object is active and hides it when
 * inactive, so ShowView and OnCancelClick just toggle activation; Start can size the view to a UI
 * sprite.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using Sylelia.Utils;

public class GameWebView : MonoBehaviour {

    public WebView m_webView;

    public UISprite m_sizeSprite;

    public bool m_isSizedBySizeSprite = false;

    public int bahaId = 29850;

    public void Start()
    {
        CheckTool.IsNull(m_webView);

        if (m_isSizedBySizeSprite)
        {
            CheckTool.IsNull(m_sizeSprite);

            // The frame origin is the sprite's first local corner minus its local position,
            // converted to screen space.
            float orgX = m_sizeSprite.localCorners[0].x - m_sizeSprite.transform.localPosition.x;
            float orgY = m_sizeSprite.localCorners[0].y - m_sizeSprite.transform.localPosition.y;
            Vector3 screenPosition = ScreenTool.GetScreenPosition(orgX, orgY);

            float width = ScreenTool.GetScreenScaleLength(m_sizeSprite.width);
            float height = ScreenTool.GetScreenScaleLength(m_sizeSprite.height);

            Rect rect = new Rect(screenPosition.x, screenPosition.y, width, height);
            m_webView.Frame = rect;            
        }
    }

    private void OnDisable()
    {
        m_webView.StopLoading();
        m_webView.Hide();
    }

	void OnEnable () { 
        // Each enable reloads the page; this runs before Start, so the first load precedes frame
        // sizing.
        m_webView.LoadRequest(string.Format("http://m.gamer.com.tw/forum/B.php?bsn={0}&nl=1", bahaId));
        m_webView.Show();
	}

    public void OnCancelClick()
    {
        gameObject.SetActive(false);
    }

    public void ShowView()
    {
        gameObject.SetActive(true);
    }
}
