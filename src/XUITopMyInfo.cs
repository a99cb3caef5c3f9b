/*
 * A top bar that shows the player's gem and gold counts and a ping value. The currency labels
 * refresh when UpdateParam runs. The ping label is rewritten every frame from the static nowPing,
 * which this class never sets itself. The add buttons open the lobby shop on the matching tab, and
 * the options button creates its UI on first use.
 */
using UnityEngine;

public class XUITopMyInfo : XUIBase {
	public UILabel label_gem;
	public UILabel label_gold;
	public UILabel label_ping;

	public static int nowPing = 0;

	public override void UpdateParam()
	{
		base.UpdateParam();

		SetMyInfo();
	}

	void Update()
	{
		if (label_ping != null) {
			label_ping.text = nowPing.ToString();
		}
	}

	public void SetMyInfo() {
		label_gem.text = XEntityManager.Instance.Gem.ToString ();
		label_gold.text = XEntityManager.Instance.Gold.ToString ();
	}

	/// <summary>
	/// Does nothing unless the Lobby UI unit exists.
	/// </summary>
	public void OnClickAddGem() {
		XUILobby lobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
		if (lobby != null) {
			XUIShop.moveTab = eShopTab.Gem;
			lobby.OnClickShop();
		}
	}

	public void OnClickAddGold() {
		XUILobby lobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
		if (lobby != null) {
			XUIShop.moveTab = eShopTab.Gold;
			lobby.OnClickShop();
		}
	}

	public void OnClickOption()
	{
		XUIBase ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Option);
		if (ui == null)
			ui = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.Option);

		ui.SetVisible(true);
	}
}
