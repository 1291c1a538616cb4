/*
 * Fits a camera's viewport so that a fixed width:height picture sits centered on any screen,
 * shrinking the view on one axis and leaving bars on the other. Reset runs when the component is
 * enabled or its inspector values change, also in edit mode. The static overloads take a Camera or
 * a GameObject, with a given aspect or the default 9:16. Past their null checks, they all reach
 * Adjust(Camera, float, float), which writes only camera.rect.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AdjustAspect : MonoBehaviour
{
    public const float Width = 9f;
    public const float Height = 16f;

    public Camera target;

    public float width = Width;
    public float height = Height;
    Vector2 oldScreenSize;

    private void OnEnable()
    {
        Reset();
    }

    void OnValidate()
    {
        Reset();
    }

    void Update()
    {
    }

    //どんな解像度でも常に同じ視野で奥行が確認できるようにROP計算
    public void Reset()
    {
        // An unassigned target falls back to a Camera on this object; if there is none, Adjust
        // logs and returns.
        if (target == null)
        {
            target = gameObject.GetComponent<Camera>();
        }
        Adjust(target, width, height);
    }

	// Cameraに付けて使う時
    public static void Adjust(Camera camera, float width, float height)
    {
        if (camera == null)
        {
			Debug.Log("cameraが設定されていません。");
			return;
        }

		// 縦横の大きい方を横として計算する、
		Vector3 vSource = Vector3.zero;
		// z holds the short side over the long side, so it is at most 1 and a larger value means a
		// squarer shape; the source and the screen are compared by z.
		if (width > height)
        {
            // 横長
			vSource.Set(width, height, height / width);
        }
        else
        {
			// 縦長
			vSource.Set(width, height, width / height);
        }

		// スクリーンサイズの縦横の大きい方を横として計算する。
		Vector3 vScreen = Vector3.zero;
		if (Screen.width > Screen.height)
        {
			// 横長
			vScreen.Set(Screen.width, Screen.height, (float)Screen.height / Screen.width);
        }
        else
        {
			// 縦長
			vScreen.Set(Screen.width, Screen.height, (float)Screen.width / Screen.height);
        }

		// カメラに対して設定するRect
		Vector2 vCameraRect = Vector2.zero;
        // For 9:16 on a 1080x2400 portrait screen, 0.5625 > 0.45, so the height becomes
        // 1080/9*16/2400 = 0.8. On a 1920x1080 screen both z values are 0.5625, so the width
        // becomes 1080/16*9/1920 ≈ 0.316.
        if (vSource.z > vScreen.z)
        {
            // ソースが画面より横長
            if (vScreen.x > vScreen.y)
            {
				// 横に拡張する
                vCameraRect.Set(vScreen.y / vSource.y * vSource.x / vScreen.x, 1f);
            }
            else
            {
                // 縦に拡張する
				vCameraRect.Set(1f, vScreen.x / vSource.x * vSource.y / vScreen.y);
            }
        }
        else
        {
            // 画面のほうが横長
            if (vSource.x > vSource.y)
            {
                // 縦に拡張する
				vCameraRect.Set(1f, vScreen.x / vSource.x * vSource.y / vScreen.y);

            }
            else if (vSource.x < vSource.y)
            {
                // 横に拡張する
				vCameraRect.Set(vScreen.y / vSource.y * vSource.x / vScreen.x, 1f);
            }
        }

		// Splitting the unused share evenly centers the view: a width of 0.316 gives x =
		// (1-0.316)/2 ≈ 0.342, and a height of 0.8 gives y = 0.1.
		camera.rect = new Rect((1 - vCameraRect.x) / 2, (1 - vCameraRect.y) / 2, vCameraRect.x, vCameraRect.y);
    }

    // 9:16カメラで使う時
    public static void Adjust(Camera camera)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");
            return;
        }

		Adjust(camera, Width, Height);
    }

    // 9:16カメラで使う時
    public static void Adjust(GameObject camera)
    {
		if (camera == null)
        {
			Debug.Log("cameraが設定されていません。");
			return;
        }

		Camera cameraComponent = camera.GetComponent<Camera>();
		if (cameraComponent == null)
        {
			Debug.Log("gameObjectにCameraのComponentが付いていません。");
			return;
        }

		Adjust(camera, Width, Height);
    }

	// GameObjectにカメラアタッチしたものと共に使うイメージ?
    public static void Adjust(GameObject camera, float width, float height)
    {
        if (camera == null)
        {
			Debug.Log("cameraが設定されていません。");
			return;
        }

		Camera cameraComponent = camera.GetComponent<Camera>();
		if(cameraComponent == null)
        {
			Debug.Log("gameObjectにCameraのComponentが付いていません。");
			return;
        }

		Adjust(cameraComponent, width, height);
    }
}
