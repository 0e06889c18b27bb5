/*
 * Shows one character on a shared rig by matching preset against presetNum in a CharactersData
 * component, and also runs in the editor. skinnedMeshRenderers and avatars are both indexed by the
 * character's MODEL value, so their order must follow that enum.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CharacterCustomizer : MonoBehaviour
{
	public int style;

	[Space(10f)]
	[HeaderAttribute("Reference variables. NEEDED! BE SURE THEY ARE CORRECT FOR EACH INSTANCE")]
	public CharactersData data;

	public Transform ball;

	public Animator animator;

	public MeshRenderer hairRenderer;

	public SkinnedMeshRenderer[] skinnedMeshRenderers;

	public Avatar[] avatars;

	public bool isCreating;

	[HeaderAttribute("Character Preset")]
	public string name = string.Empty;

	[RangeAttribute(1f, 4f)]
	public int preset = 1;

	/// <summary>
	/// Returns early if no character has this preset; otherwise it hides every model's parent,
	/// activates the chosen one, swaps the Animator avatar and copies the name.
	/// </summary>
	public void SetCurrentPreset(bool unloadResourcesOnFinished = true)
	{
		if (data == null)
		{
			return;
		}
		Release();
		int num = -1;
		for (int i = 0; i < data.characters.Length; i++)
		{
			if (data.characters[i].presetNum == preset)
			{
				num = i;
				break;
			}
		}
		if (num < 0 || num >= data.characters.Length)
		{
			return;
		}
		SkinnedMeshRenderer skinnedMeshRenderer = skinnedMeshRenderers[(int)data.characters[num].model];
		if (!(skinnedMeshRenderer == null))
		{
			animator.avatar = avatars[(int)data.characters[num].model];
			for (int j = 0; j < skinnedMeshRenderers.Length; j++)
			{
				skinnedMeshRenderers[j].transform.parent.gameObject.SetActive(false);
			}
			skinnedMeshRenderer.transform.parent.gameObject.SetActive(true);
			skinnedMeshRenderer.enabled = true;
			name = data.characters[num].name;
			if (unloadResourcesOnFinished)
			{
				Resources.UnloadUnusedAssets();
			}
		}
	}

	public void Release()
	{
		for (int i = 0; i < skinnedMeshRenderers.Length; i++)
		{
			skinnedMeshRenderers[i].enabled = false;
			skinnedMeshRenderers[i].material.mainTexture = null;
		}
	}
}
