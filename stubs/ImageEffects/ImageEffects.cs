// Stand-in for the Standard Assets image effects (ImageEffectBase, MotionBlur, BlurEffect): Behaviours
// that the scripts turn on and off; they render nothing.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material effectMaterial;

	protected Material material
	{
		get
		{
			if (effectMaterial == null)
			{
				effectMaterial = new Material(shader);
				effectMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return effectMaterial;
		}
	}
}

public class MotionBlur : ImageEffectBase { }

public class BlurEffect : MonoBehaviour { }
