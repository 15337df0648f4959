/*
 * Shows the guild hall details. Init copies the hall data strings into labels and fills the
 * manifesto and announcement fields. It then chooses editable or read-only views from canEdit and
 * reveals initTra last. SendManifesto and SendAnnouncement return whatever the inputs hold at call
 * time, including edits made after Init.
 */
using UnityEngine;

public class MyGuildHall : MonoBehaviour {

	public static MyGuildHall Instance = null;

	public UILabel guildProperty;
	public UILabel guildIdLab;
	public UILabel guildNameLab;
	public UILabel guildLevelLab;
	public UILabel guildNumbLab;
	public UILabel guildMoneyLab;
	public UILabel guildMaintenanceLab;
	public UILabel guildBossNameLab;

	public UILabel myContributionLab;
	public UILabel myContributionsLab;
	public UILabel myPositionLab;
	public UILabel myPowerLab;

	public UIInput  manifestoInput;
	public UILabel  manifestoLab;
	public UILabel	onlyShowManifestoLab;

	public Transform canEditmanifestoTra;
	public Transform cantEditmanifestoTra;

	public UIInput  announcementInput;
	public UILabel  announcementLab;
	public UILabel	onlyShowAnnouncementLab;

	public Transform canEditAnnouncementTra;
	public Transform cantEditAnnouncementTra;

	public Transform initTra;


	void Awake () 
	{
		Instance = this;
	}

	private string manifestoStr = string.Empty;
	private string announcementStr = string.Empty;
	public void Init(MyGuildUIInfo.Hall data)
	{
		guildProperty.text = data.guildproperty;
		guildIdLab.text = data.guildId;
		guildNameLab.text = data.guildName;
		guildLevelLab.text = data.guildLevel;
		guildNumbLab.text = data.guildNumb;
		guildMoneyLab.text = data.guildMoney;
		guildMaintenanceLab.text = data.guildMaintenance;
		guildBossNameLab.text = data.guildBossName;

		myContributionLab.text = data.myContribution;
		myContributionsLab.text = data.myContributions;
		myPositionLab.text = data.myPosition;
		myPowerLab.text = data.myPower;


		// Null or empty text leaves both the input and the display label unchanged, so they keep
		// what they showed before this call.
		if(!string.IsNullOrEmpty(data.guildManifesto))
		{
			manifestoInput.value = data.guildManifesto;
			onlyShowManifestoLab.text = data.guildManifesto;
		}
		// Read after the input may have been set, so this records the label's text as it stands at
		// this point of Init.
		manifestoStr = manifestoLab.text;

		if(!string.IsNullOrEmpty(data.guildAnnouncement))
		{
			announcementInput.value = data.guildAnnouncement;
			onlyShowAnnouncementLab.text = data.guildAnnouncement;
		}
		announcementStr = announcementLab.text;

		// canEdit shows the editable views and hides the read-only ones for both texts; otherwise
		// the reverse. Visibility is set by scale.
		if(data.canEdit)
		{
			canEditmanifestoTra.localScale = Vector3.one;
			cantEditmanifestoTra.localScale = Vector3.zero;

			canEditAnnouncementTra.localScale = Vector3.one;
			cantEditAnnouncementTra.localScale = Vector3.zero;
		}
		else
		{
			canEditmanifestoTra.localScale = Vector3.zero;
			cantEditmanifestoTra.localScale = Vector3.one;

			canEditAnnouncementTra.localScale = Vector3.zero;
			cantEditAnnouncementTra.localScale = Vector3.one;
		}

		// initTra is revealed only after every field has been filled.
		initTra.localScale = Vector3.one;
	}

	/// <summary>
	/// Returns the input's current value, so edits made after Init are included.
	/// </summary>
	public string SendManifesto()
	{
		return manifestoInput.value;
	}
	public string SendAnnouncement()
	{
		return announcementInput.value;
	}
}
