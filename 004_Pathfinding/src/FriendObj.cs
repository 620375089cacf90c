/*
 * Binds one friend-list entry's widgets to a FriendData record. The constructor finds the child
 * widgets by path and sends clicks on the entry back to its FriendView. SetData fills in the name,
 * fight value and VIP badge, chooses between an in-game head sprite and a platform head texture,
 * and ends by applying the online or offline tint. SetHeadTexture supplies the platform texture
 * separately and can be called at any time.
 */
using netData;
using UnityEngine;

public class FriendObj {
    private FriendView m_View;

    public GameObject m_GameObject;

    /// <summary>
    /// Holds the record last passed to SetData and is null before that. It is public so code
    /// holding this object, such as the FriendView in OnClickPlayer, can read it.
    /// </summary>
    public FriendData m_data;

    private UILabel m_LblName;

    private UISprite m_SpHead;

    private UILabel m_LblFightNum;

    private UISprite m_SpVip;

    private UISprite m_SpFightBack;

    private UISprite m_FightIcon;

    private UISprite m_SpPlatform;

    /// <summary>
    /// Head image for platform friends. It is visible only when SetData gets a platform other than
    /// Normal, and its texture comes from SetHeadTexture, not from SetData.
    /// </summary>
    private UITexture m_HeadPlat;

    public FriendObj(GameObject go, FriendView view) {
        this.m_GameObject = go;
        this.m_View = view;
        this.m_LblName = UIHelper.GetChild<UILabel>(go, "lblName");
        this.m_LblFightNum = UIHelper.GetChild<UILabel>(go, "lblFightNum");
        this.m_SpVip = UIHelper.GetChild<UISprite>(go, "vipIco");
        this.m_SpHead = UIHelper.GetChild<UISprite>(go, "headIco");
        this.m_SpFightBack = UIHelper.GetChild<UISprite>(go, "fightValue");
        this.m_FightIcon = UIHelper.GetChild<UISprite>(go, "fightValue/Sprite");
        this.m_SpPlatform = UIHelper.GetChild<UISprite>(go, "spPlatform");
        this.m_HeadPlat = UIHelper.GetChild<UITexture>(go, "headPlat");
        // Clicks anywhere on the entry's root object reach OnClickPlayer, which passes this
        // wrapper, not the GameObject, to the view.
        UIEventListener.Get(this.m_GameObject).onClick = new UIEventListener.VoidDelegate(OnClickPlayer);
    }

    public void SetHeadTexture(Texture2D tex) {
        this.m_HeadPlat.mainTexture = tex;
    }

    public void SetData(FriendData data, PLATFORM_TYPE platType) {
        this.m_data = data;
        this.m_LblName.text = this.m_data.name;
        this.m_LblFightNum.text = this.m_data.fightValue.ToString();
        // The VIP level picks a sprite by name; for example, vip 3 gives "V3".
        this.m_SpVip.spriteName = "V" + this.m_data.vip;
        // Normal friends show the in-game mini head looked up by playerId. Any other platform
        // hides that head and shows the texture plus a platform badge instead.
        if (platType == PLATFORM_TYPE.Normal) {
            UIHelper.SetPlayerHeadSprite(this.m_SpHead, DataManager.Instance.PlayerDescContainer.GetMiniHead(this.m_data.playerId));
            this.m_SpPlatform.gameObject.SetActive(false);
            this.m_HeadPlat.gameObject.SetActive(false);
            this.m_SpHead.gameObject.SetActive(true);
        }
        else {
            this.m_SpPlatform.gameObject.SetActive(true);
            this.m_HeadPlat.gameObject.SetActive(true);
            this.m_SpHead.gameObject.SetActive(false);
            // Platform types other than these three keep whatever badge sprite name was last set
            // on this entry.
            if (platType == PLATFORM_TYPE.Facebook) {
                this.m_SpPlatform.spriteName = "facebook";
            }
            else if (platType == PLATFORM_TYPE.Google) {
                this.m_SpPlatform.spriteName = "google";
            }
            else if (platType == PLATFORM_TYPE.GameCenter) {
                this.m_SpPlatform.spriteName = "gamecenter";
            }
        }
        // The tint is applied again on every SetData, so it always follows the current record's
        // isOnline value.
        this.SetOnline(this.m_data.isOnline);
    }

    private void OnClickPlayer(GameObject go) {
        this.m_View.OnClickPlayer(this);
    }

    public void Show() {
        this.m_GameObject.SetActive(true);
    }

    public void Hide() {
        this.m_GameObject.SetActive(false);
    }

    /// <summary>
    /// Online shows the art untinted (white) with a yellow name. Offline tints the head, badges and
    /// icons black and turns both labels grey.
    /// </summary>
    public void SetOnline(bool isOnline) {
        this.m_SpHead.color = ((!isOnline) ? Color.black : Color.white);
        this.m_SpVip.color = ((!isOnline) ? Color.black : Color.white);
        this.m_SpFightBack.color = ((!isOnline) ? Color.black : Color.white);
        this.m_LblName.color = ((!isOnline) ? Color.gray : Color.yellow);
        this.m_LblFightNum.color = ((!isOnline) ? Color.gray : Color.white);
        this.m_FightIcon.color = ((!isOnline) ? Color.black : Color.white);
        this.m_HeadPlat.color = ((!isOnline) ? Color.black : Color.white);
        this.m_SpPlatform.color = ((!isOnline) ? Color.black : Color.white);
        // The fight-number label gets its colour again here along with its gradient flag. The
        // gradient is on only while the friend is online.
        if (isOnline) {
            this.m_LblFightNum.color = Color.white;
            this.m_LblFightNum.applyGradient = true;
        }
        else {
            this.m_LblFightNum.color = Color.gray;
            this.m_LblFightNum.applyGradient = false;
        }
    }
}
