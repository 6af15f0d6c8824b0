/*
 * Shows up to four text values as stacked GUI labels, skipping null ones, and quits the
 * application when Escape or Home is pressed.
 */
using UnityEngine;


public class Test_Sqlite_Zlib_DES : MonoBehaviour 
{
    private string namedb;
    private string email ;
    private string path;
    private string compress;

	// Use this for initialization
	void Start () 
    {
    } 
	
    /// <summary>
    /// OnGUI can run several times per frame; the labels lay out top to bottom in field order.
    /// </summary>
    void OnGUI()
    {
        if (namedb != null)
        {
            GUILayout.Label(namedb);
        }

        if (email != null)
        {
            GUILayout.Label(email);
        }

        if (path != null)
        {
            GUILayout.Label(path);
        }

        if (compress != null)
        {
            GUILayout.Label(compress);
        }
    }
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            Application.Quit();
        }
	}

    
}
