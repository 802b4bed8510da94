/*
 * Chooses the camera's post-processing profile every frame. Below a fixed height the water profile
 * wins; otherwise the profile named by targetProfile applies, and SetDefaultPost and SetUIPost
 * change that target.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class PlayerCamera : MonoBehaviour
{
	private void Start()
	{
		this.m_postProcessingBehaviour = base.GetComponent<PostProcessingBehaviour>();
		// Turns off motion blur on the default profile asset itself, so anything else using that
		// profile sees it off too.
		this.defaultPost.motionBlur.enabled = false;
	}

	private void Update()
	{
		// While the camera is below this height the target profile is ignored, so a SetUIPost call
		// made underwater is overwritten on the next frame.
		if (base.transform.position.y < 109.01f)
		{
			if (this.m_postProcessingBehaviour.profile != this.waterPost)
			{
				this.m_postProcessingBehaviour.profile = this.waterPost;
				return;
			}
		}
		else
		{
			if (this.targetProfile == PlayerCamera.PostProfiles.Default && this.m_postProcessingBehaviour.profile != this.defaultPost)
			{
				this.m_postProcessingBehaviour.profile = this.defaultPost;
			}
			if (this.targetProfile == PlayerCamera.PostProfiles.UI && this.m_postProcessingBehaviour.profile != this.uiPost)
			{
				this.m_postProcessingBehaviour.profile = this.uiPost;
			}
		}
	}

	public void SetDefaultPost()
	{
		this.targetProfile = PlayerCamera.PostProfiles.Default;
		// Applied at once as well as stored, so the change shows before the next Update.
		this.m_postProcessingBehaviour.profile = this.defaultPost;
	}

	public void SetUIPost()
	{
		this.targetProfile = PlayerCamera.PostProfiles.UI;
		this.m_postProcessingBehaviour.profile = this.uiPost;
	}

	public PlayerCamera.PostProfiles targetProfile;

	private Transform mainCam;

	[SerializeField]
	private PostProcessingProfile defaultPost;

	[SerializeField]
	private PostProcessingProfile uiPost;

	[SerializeField]
	private PostProcessingProfile waterPost;

	private PostProcessingBehaviour m_postProcessingBehaviour;

	public enum PostProfiles
	{
		Default,
		UI
	}
}
