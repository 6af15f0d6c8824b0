/*
 * One row of the mail list. It holds the mail it shows and switches its background between a plain
 * sprite and a highlighted sprite on press and on selection. MailUiLogic fills it through SetData
 * and its labels, and calls SetSelected as rows are clicked.
 */
using UnityEngine;

public class MailEmailItem : MonoBehaviour
{
	public UILabel titleLabel;			//标题
	public UILabel senderLabel;			//发件人
	public UISprite mailSymbol;			//邮件图标
	public UILabel dateLabel;			//发送时间
	public UISprite BackgroundSprit;	
    private bool _isSelected;
    private bool _hasSelected;
	
	public delegate void OnItemSelected( MailEmailItem slot );
	public OnItemSelected onItemSelected;
	public Cmd.Email_Response MailInfor;
	public string emailidx;

   
    #region CallBacks

	void Awake () 
	{

	}
	
	void OnDestroy() 
	{

	}
	
	void Start () 
	{

	}
	#endregion

    /// <summary>
    /// Every selection sets the highlight, but the icon swap runs only on the first one, because
    /// _hasSelected is never reset.
    /// </summary>
    public void SetSelected( bool isSelected )
	{
        _isSelected = isSelected;
        if( _isSelected )
        {
            BackgroundSprit.spriteName = "layer_34";
            if( _hasSelected )
            {
                return;
            }
            else
            {
                hasSelectedState();
            }
        }
        else
        {
            BackgroundSprit.spriteName = "layer_75_3";
        }
	}

    /// <summary>
    /// Presses are ignored while the row is selected, so releasing a press can't clear the
    /// selection highlight.
    /// </summary>
    void OnPress( bool isDown )
    {
        if( _isSelected )
        {
            return;
        }

        if( isDown )
        {
            BackgroundSprit.spriteName = "layer_34";
        }
        else
        {
            BackgroundSprit.spriteName = "layer_75_3";
        }
    }

    private void hasSelectedState()
    {
        mailSymbol.spriteName = "Mail_s_01";
        _hasSelected = true;
    }

	public void SetData( Cmd.Email_Response mailInfor )
	{
		this.MailInfor = mailInfor;
	}


}
