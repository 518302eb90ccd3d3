/*
 * Escape opens a quit confirmation panel; its Yes button closes the application and No hides the
 * panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exit: MonoBehaviour 
{
 public GameObject ExitUI;
 
 	void Start()
    {
 
    }
    void Update() 
    {
         if (Input.GetKeyDown(KeyCode.Escape)) 
         {       
              ExitGame();      
         }
    }
 
    public void ExitGame() 
    {               
       ExitUI.SetActive(true); 
    }
 
    public void Yes() 
    { 
      Application.Quit(); 
    }
 
    public void No() 
    {
      ExitUI.SetActive(false);               
    }
}
