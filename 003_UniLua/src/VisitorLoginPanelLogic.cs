/*
 * Visitor login panel: Awake sets the localized labels and Start wires its three buttons. Entering
 * sends a visitor login request carrying this device's id to the main server. The other two
 * buttons go back to the login panel or open the binding panel.
 */
using UnityEngine;


public class VisitorLoginPanelLogic : MonoBehaviour 
{
    public GameObject EnterGameBtn;
    public GameObject ChangeAccountBtn;
    public GameObject BindingRegBtn;

    public UILabel EnterGamelabel;
    public UILabel ChangeAccountlabel;
    public UILabel BindingReglabel;
    public UILabel NoticeLabel;

    void Awake()
    {
        LabelTextInit();
    }

    void Start()
    {
        UIEventListener.Get(this.EnterGameBtn).onClick = this.OnEnterGameBtnClick;
        UIEventListener.Get(this.ChangeAccountBtn).onClick = this.OnChangeAccountBtnClick;
        UIEventListener.Get(this.BindingRegBtn).onClick = this.OnBindingRegBtnClick;
    }


   /// <summary>
   /// Nothing here waits for a reply, and the handler stays attached, so every click sends another
   /// visitor login request.
   /// </summary>
   void OnEnterGameBtnClick( GameObject go )
   {
       Cmd.LoginVisitor_Request request = new Cmd.LoginVisitor_Request( );
       request.deviceid = LoginMG.GetDeviceID( );

       BaseMonoMG<NetMG>.Ins.SendToMainSrv( Net.NetProtocol.CP_LOGIN_VISITOR, request );
    }

   void OnChangeAccountBtnClick( GameObject go )
   {
      Singleton<GlobalMG>.Ins.m_LoginControl.GotoLoginUiPanel();
   }

   void OnBindingRegBtnClick(GameObject go)
   {
       UiFactory.Ins.ShowUI(UiPrefabName.BindingPanel, false, true, UIEffectType.None, true);
   }
   

   private void LabelTextInit()
   {
       EnterGamelabel.text = Localization.instance.Get("Button_Login_001");
       ChangeAccountlabel.text = Localization.instance.Get("Button_Login_005");
       BindingReglabel.text = Localization.instance.Get("Button_Login_006");
       NoticeLabel.text = Localization.instance.Get("Txt_Login_005");
   }

   void Update()
   {

   }
}
