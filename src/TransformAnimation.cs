/*
 * Animates this transform after an optional delay. Every frame it applies direction times the
 * curve value at the elapsed time times timeScale, as a move, a rotation or an absolute scale,
 * depending on type.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 簡易にTransform系を移動、回転、拡大させるもの
/// </summary>
public class TransformAnimation : MonoBehaviour
{
	/// <summary>
	/// 対象のEnum
	/// </summary>
	enum Type
	{
		Position,
		Rotation,
		Scale,
	}

	/// <summary>
	/// アニメーションカーブ
	/// ジリジリ、ベタ踏みしたり
	/// </summary>
	[SerializeField]
	private AnimationCurve animationCurve;

	/// <summary>
	/// 対象の位置
	/// </summary>
	[SerializeField]
	private Type type;

	private float time;

	/// <summary>
	/// 方向 異常に大きくしないでください
	/// </summary>
	[SerializeField]
	private Vector3 direction;

	/// <summary>
	/// アニメーションスケール
	/// </summary>
	[SerializeField]
	private float timeScale=1;

	/// <summary>
	/// 何秒でアニメーションが終了するか
	/// </summary>
	[SerializeField]
	private float timeMax = -1f;

	/// <summary>
	/// 遅延
	/// </summary>
	[SerializeField]
	private float startDelay;

	void Start()
	{
		StartCoroutine(UpdateAnimatioin());
	}

	IEnumerator UpdateAnimatioin()
	{

		if (startDelay > 0)
		{
			yield return new WaitForSeconds(startDelay);
		}

		while (true)
		{
			yield return null;
			if (type == Type.Position)
			{
				// Position and Rotation add their amount each frame, so the curve shapes speed;
				// Scale sets the size directly from it.
				transform.Translate(direction * animationCurve.Evaluate(time) * timeScale);
			}
			else if (type == Type.Rotation)
			{
				transform.Rotate(direction * animationCurve.Evaluate(time) * timeScale);
			}
			else if (type == Type.Scale)
			{
				transform.localScale = direction * animationCurve.Evaluate(time) * timeScale;
			}
			time += Time.deltaTime;

			// A timeMax of zero or less, such as the default -1, never ends; otherwise the
			// component disables itself once time passes it.
			if (timeMax > 0 && time > timeMax)
			{
				this.enabled = false;
				yield break;
			}
		}
	}
}
