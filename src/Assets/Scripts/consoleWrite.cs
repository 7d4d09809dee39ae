using UnityEngine;

public class consoleWrite : MonoBehaviour
{
	public Animator localAnimator;

	void Start()
	{
		RemoteSettings.Updated += new RemoteSettings.UpdatedEventHandler(RemoteSettingsUpdated);
	}

	void OnDestroy()
	{
		// Removal works because delegates to the same method and target compare equal.
		RemoteSettings.Updated -= new RemoteSettings.UpdatedEventHandler(RemoteSettingsUpdated);
	}

	// This method will be called when remote settings are updated
	public void RemoteSettingsUpdated()
	{
		localAnimator.SetBool("ShowButton", RemoteSettings.GetBool("VillageIconShow"));
	}
}
