using UnityEngine;
using System.Collections;

public class Tenmetu : MonoBehaviour {

	/// <summary>
	/// 点滅レート
	/// </summary>
	[SerializeField]
	private float rate;
	/// <summary>
	/// 点滅対象のマテリアル
	/// </summary>
	[SerializeField]
	private Material material;

	// Use this for initialization
	void Start () {
		//マテリアルが無ければ
		if (material == null)
		{
			Debug.LogWarning("not find material !!!");
			return;
		}

		//コルーチンを起動
		StartCoroutine(TextTenmetu(material,rate));
	}

	/// <summary>
	/// マテリアル点滅させる
	/// </summary>
	/// <param name="material">点滅させるマテリアル</param>
	/// <param name="rate">どのくらいの早さか</param>
	/// <returns></returns>
	IEnumerator TextTenmetu(Material material,float rate)
	{
		// Alpha swings between about 0 and 1 at rate per second. With a rate of 2, a full fade out
		// takes 0.5 s. It may overshoot either end for one frame.
		float alpha = 1.0f;
		bool down = true;
		while (true)
		{
			yield return null;
			if (down)
			{
				alpha -= Time.deltaTime * rate;
				if (alpha <= 0)
				{
					down = false;
				}
			}
			else
			{
				alpha += Time.deltaTime * rate;
				if (alpha >= 1)
				{
					down = true;
				}
			}
			// This changes the material asset itself, so every renderer sharing it blinks
			// together.
			material.SetColor("_Color", new Color(1, 1, 1, alpha));
		}
	}
}
