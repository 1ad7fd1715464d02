/*
 * Letterboxes or pillarboxes a camera to a fixed aspect ratio and covers the unused screen area
 * with solid bars on an overlay canvas. Awake computes the target ratio once, builds a canvas with
 * four bar images, and applies the layout. Update reapplies the layout only when the screen size
 * differs from the size cached by the last adjustment. AdjustAspectRatio shrinks the camera
 * viewport along one axis, shows the matching pair of bars and hides the other pair.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Camera))]
public class FixedAspectRatio : MonoBehaviour
{
    [Header("目标比例 (例如 16:9)")]
    public float targetAspectWidth = 16f;
    public float targetAspectHeight = 9f;

    [Header("黑边颜色")]
    public Color blackColor = Color.black;

    private Camera cam;
    private Canvas blackBarCanvas;
    private Image topBar, bottomBar, leftBar, rightBar;
    private float targetAspectRatio;

    private int lastWidth, lastHeight;

    void Awake()
    {
        cam = GetComponent<Camera>();
        // The ratio is computed once here, so changing the width or height fields after Awake does
        // not change the layout.
        targetAspectRatio = targetAspectWidth / targetAspectHeight;

        // 创建黑边UI
        CreateBlackBars();

        // 初始化调整
        AdjustAspectRatio();
    }

    void Update()
    {
        // lastWidth and lastHeight are updated inside AdjustAspectRatio, so this runs the
        // adjustment once per resize rather than every frame.
        if (Screen.width != lastWidth || Screen.height != lastHeight)
        {
            AdjustAspectRatio();
        }
    }

    void CreateBlackBars()
    {

            // 创建Canvas
    GameObject canvasGO = new GameObject("BlackBarsCanvas");
    blackBarCanvas = canvasGO.AddComponent<Canvas>();
    blackBarCanvas.renderMode = RenderMode.ScreenSpaceOverlay;  // 确保覆盖型渲染

    // 配置CanvasScaler
    var scaler = canvasGO.AddComponent<CanvasScaler>();
    scaler.uiScaleMode = CanvasScaler.ScaleMode.ConstantPixelSize;
    // With ConstantPixelSize the pixel sizes later set on the bars map directly onto screen
    // pixels.
    scaler.referenceResolution = new Vector2(Screen.width, Screen.height);  // 严格匹配屏幕

    // 添加GraphicRaycaster（可选）
    canvasGO.AddComponent<GraphicRaycaster>();

        // 创建四个黑边
        topBar = CreateBar("TopBar");
        bottomBar = CreateBar("BottomBar");
        leftBar = CreateBar("LeftBar");
        rightBar = CreateBar("RightBar");
    }

    /// <summary>
    /// Each bar is parented to the canvas and tinted with blackColor as it stands at creation time.
    /// Its anchors and size are set later by AdjustAspectRatio.
    /// </summary>
    Image CreateBar(string name)
    {
        GameObject bar = new GameObject(name);
        bar.transform.SetParent(blackBarCanvas.transform);
        Image img = bar.AddComponent<Image>();
        img.color = blackColor;
        return img;
    }

    void AdjustAspectRatio()
    {
        lastWidth = Screen.width;
        lastHeight = Screen.height;

        // 计算当前屏幕比例
        float nativeAspectRatio = (float)Screen.width / Screen.height;
        // This compares the screen's shape with the target shape. Below 1 the screen is narrower
        // than the target, so bars go top and bottom; at 1 or above they go on the sides. Example
        // with a 16:9 target on a 1080x1920 screen: 0.5625 / 1.778 ≈ 0.316.
        float scaleFactor = nativeAspectRatio / targetAspectRatio;

        // 调整Camera Rect
        if (scaleFactor < 1.0f)
        {
            // 竖版屏幕 (上下黑边)
            Rect cameraRect = cam.rect;
            cameraRect.width = 1.0f;
            cameraRect.height = scaleFactor;
            cameraRect.x = 0;
            // This centres the viewport vertically. With scaleFactor 0.316 the camera uses 31.6%
            // of the height and starts at y 0.342.
            cameraRect.y = (1.0f - scaleFactor) / 2.0f;
            cam.rect = cameraRect;

            // 计算黑边高度
            float barHeight = (1.0f - scaleFactor) * Screen.height / 2;

            // 调整上下黑边
            topBar.rectTransform.anchorMin = new Vector2(0, 1);
            topBar.rectTransform.anchorMax = new Vector2(1, 1);
            // The anchors span the full width, so an x of 0 in sizeDelta stretches the bar edge to
            // edge, while y is its height in pixels. In the 1920-high example that height is 0.684
            // * 1920 / 2 ≈ 657 pixels.
            topBar.rectTransform.sizeDelta = new Vector2(0, barHeight);
            topBar.rectTransform.anchoredPosition = Vector2.zero;

            bottomBar.rectTransform.anchorMin = new Vector2(0, 0);
            bottomBar.rectTransform.anchorMax = new Vector2(1, 0);
            bottomBar.rectTransform.sizeDelta = new Vector2(0, barHeight);
            bottomBar.rectTransform.anchoredPosition = Vector2.zero;

            // 隐藏左右黑边
            leftBar.gameObject.SetActive(false);
            rightBar.gameObject.SetActive(false);
            topBar.gameObject.SetActive(true);
            bottomBar.gameObject.SetActive(true);
        }
        else
        {
            // 横版屏幕 (左右黑边)
            float inv_scaleFactor = 1.0f / scaleFactor;
            Rect cameraRect = cam.rect;
            cameraRect.width = inv_scaleFactor;
            cameraRect.height = 1.0f;
            cameraRect.x = (1.0f - inv_scaleFactor) / 2.0f;
            cameraRect.y = 0;
            cam.rect = cameraRect;

            // 计算黑边宽度
            float barWidth = (1.0f - inv_scaleFactor) * Screen.width / 2;

            // 调整左右黑边
            leftBar.rectTransform.anchorMin = new Vector2(0, 0);
            leftBar.rectTransform.anchorMax = new Vector2(0, 1);
            // The height comes from the vertical anchors and x is the width in pixels. In the
            // 2400-wide example each side bar is 0.2 * 2400 / 2 = 240 pixels.
            leftBar.rectTransform.sizeDelta = new Vector2(barWidth, 0);
            leftBar.rectTransform.anchoredPosition = Vector2.zero;

            rightBar.rectTransform.anchorMin = new Vector2(1, 0);
            rightBar.rectTransform.anchorMax = new Vector2(1, 1);
            rightBar.rectTransform.sizeDelta = new Vector2(barWidth, 0);
            rightBar.rectTransform.anchoredPosition = Vector2.zero;

            // 隐藏上下黑边
            topBar.gameObject.SetActive(false);
            bottomBar.gameObject.SetActive(false);
            leftBar.gameObject.SetActive(true);
            rightBar.gameObject.SetActive(true);
        }
    }
}
