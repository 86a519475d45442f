/*
 * Displays one mail header in the mailbox list and opens its details. MailPanel fills it through
 * SetMailItemInfo. A click asks the panel to broadcast the selection, which every item receives
 * through SetSelectItem, and then sends a mail request by Id. Each item listens to the shared mail
 * response but reacts only when the returned Id matches its own; it then stores the content and
 * attachments before showing the detail widget.
 */
using System;
using UnityEngine;
using Framework;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;
using Framework.UI;
using Assets.Scripts.Scenes.Common;

public class MailItem : MonoBehaviour {

    public GameObject NewIcon;
    public UISprite BackGroud;
   
    public UILabel TitleLable;
    public UILabel SendNameLabel;
    public UILabel SendTimeLabel;
    public MailDetailData MailData{get;set;}
    private MailPanel mMailPanel;
    void Start(){
        //FindInParents 1.沿着父级往上找2.一直找到找到了.
        mMailPanel=NGUITools.FindInParents<MailPanel>(gameObject);      
        // AddEvent subscribes to mMailPanel, so the parent lookup must come first, and an item
        // placed outside a MailPanel fails here.
        AddEvent();
        AddNetEvent();
    }

    void AddEvent(){
        UIEventListener.Get(gameObject).onClick=OnMailItemClick;
        mMailPanel.OnMailItemChangeState+=SetSelectItem;
    }
    void AddNetEvent(){
        NetworkAccessFacade.Instance.EvtMailAck += Instance_EvtMailAck;
    }
    public void OnDisable(){
        RemoveEvent();
        RemoveNetEvent();
    }
    void RemoveEvent(){
        if(mMailPanel!=null){
            mMailPanel.OnMailItemChangeState-=SetSelectItem;
        }
    }
    void RemoveNetEvent(){
        NetworkAccessFacade.Instance.EvtMailAck -= Instance_EvtMailAck;
    }

    public void SetMailItemInfo(MailDetailData  data){
        RefreshMailInfo(data);
    }
    /// <summary>
    /// Highlights this item before sending the detail request; the details appear only once the
    /// matching response reaches Instance_EvtMailAck.
    /// </summary>
    void OnMailItemClick(GameObject sender){
        mMailPanel.IsChooseItem(this);
        //请求服务器 获取mail详细信息.
        lobby.MailReq req=new lobby.MailReq();
        req.ID=MailData.Id;
        NetworkAccessFacade.Instance.SendMailReq(req);
    }
    public void SetItemNewToOld(){
        MailData.IsNew=false;
        NewIcon.SetActive(MailData.IsNew);
    }
    /// <summary>
    /// Runs for every item on each selection broadcast, so one item gets the pressed sprite and all
    /// the others revert to the normal one.
    /// </summary>
    public void SetSelectItem(MailItem mainItem){
        if(mainItem.Equals(this)){
            BackGroud.spriteName="email_btn_biaoqian_down";
        }else{
            BackGroud.spriteName="public_shop_gouwuche_background_diban_two";
        }
    }
    public void RefreshMailInfo(MailDetailData mailData){
        MailData=mailData;
        TitleLable.text=mailData.Title;
        SendNameLabel.text=mailData.UserName;
        // Month, day and hour are not padded and only the minute is padded to two digits, so 9
        // hours 5 minutes shows as 9:05.
        string timeStr=string.Format("{0}-{1}-{2} {3}:{4:D2}",mailData.SendTime.Year,mailData.SendTime.Month,mailData.SendTime.Day,mailData.SendTime.Hour,mailData.SendTime.Minute);
        SendTimeLabel.text=timeStr;
        NewIcon.SetActive(mailData.IsNew);
    }
    void Instance_EvtMailAck(lobby.MailAck rsp) {
        if(rsp.result!=0){return;}
        //只会影响该Item.
        if(rsp.mail.header.ID!=MailData.Id){return;}
        //判定回来的mail是否有Atta,为空的话修改new图标.
        if(rsp.mail.attachments==null) {
            // A mail without attachments loses its new mark once the server reports it read; a
            // mail with attachments keeps the mark until they are drawn.
            if(rsp.mail.header.isRead){
                SetItemNewToOld();
            }
        }else{//不为空的话该new图标.
            if(rsp.mail.attachments.isdraw){
                SetItemNewToOld();
            }
        }
        // The response data goes onto this item's MailData before the detail widget opens, because
        // ShowMailDetail is handed this item.
        MailData.Content=rsp.mail.content;
        MailData.Attachments=rsp.mail.attachments;
        //显示邮件详细信息.
        GameObject mailDetailPrefab=PopPanelManager.AddPopWidgetToPopPanel(string.Format("{0}{1}",PopWidgetPrefabPath.LobbyUIPrefabPath,"mail_detail_widget"),"mail_detail_widget",mMailPanel.Pop_panel);
        mailDetailPrefab.GetComponent<MailDetailWidget>().ShowMailDetail(this);
 }
}
