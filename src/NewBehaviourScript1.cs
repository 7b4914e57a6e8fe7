/*
 * Builds a NewBehaviourScript with a fixed string in Start and logs its first list element
 * whenever Return is pressed.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript1 : MonoBehaviour
{
    public NewBehaviourScript newBeh;
    int m;

	void Start ()
    {
        newBeh = new NewBehaviourScript("Robin And sasha in love");
	} 

	void Update () 
    {
        if (Input.GetKeyDown("return"))
        {
            Debug.Log(newBeh.arrayList[0]);
        }
	}
    /// <summary>
    /// Logs the first m entries, so m must not exceed the list's count.
    /// </summary>
    void GetList(ArrayList arraylist)
    {
        for (int i = 0; i < m; i++)
        {
            Debug.Log(arraylist[i].ToString());
        }       
    }
}
