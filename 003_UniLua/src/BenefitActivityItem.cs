/*
 * Acts as one selectable entry in a benefit-activity list and reports its selection to whichever
 * of two owner logics is assigned. Its red-point marker starts hidden in Awake and is toggled by
 * setShowRedPointState.
 */
using UnityEngine;

public class BenefitActivityItem : MonoBehaviour
{
    public GameObject redPoint;
    public BenefitActivityLogic1 m_ActivetyLogic;
    public BenefitActivityLogic m_ActivityLogic;
    private int m_ActivityItemID;
    private int m_NewActivityTitleType;

    public int ActivetyItemID { get { return m_ActivityItemID; } set { m_ActivityItemID = value; } }
    public int NewActivityTitleType { get { return m_NewActivityTitleType; } set { m_NewActivityTitleType = value; } }

	// Use this for initialization
	public void Start () {
	
	}

    void Awake()
    {
        // Every entry starts with title type 1 until a caller sets another value.
        m_NewActivityTitleType = 1; 
        redPoint.SetActive(false);

    }
    // Update is called once per frame
    void Update ()
    {

    }

    public void setShowRedPointState(bool isShow)
    {
        redPoint.SetActive(isShow);
    }

    /// <summary>
    /// m_ActivetyLogic takes priority over m_ActivityLogic. Through it, re-selecting the entry that
    /// is already selected does nothing. A deselect event (false) never calls either owner.
    /// </summary>
    void OnSelect( bool bSelect )
    {
        if(this.m_ActivetyLogic != null)
        {
            if (this.m_ActivetyLogic.GetSelectedItemLeft() == this.gameObject)
                return;
            if (bSelect && this.m_ActivetyLogic != null)
                this.m_ActivetyLogic.SelectItemObject(this.gameObject);
        }
        else if (this.m_ActivityLogic != null)
        {
            if (bSelect && this.m_ActivityLogic != null)
                this.m_ActivityLogic.SelectItemObject(this.gameObject);
        }
    }

    void OnDestroy()
    {
    }
}
