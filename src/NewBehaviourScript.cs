/*
 * Plain, non-component holder for an ArrayList that starts with the constructor's string;
 * AddInlist appends five more strings numbered 0 to 4.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript
{
    public ArrayList arrayList;
    public NewBehaviourScript(string name)
    {
        arrayList = new ArrayList();
        arrayList.Add(name);
    }
    public void AddInlist()
    {
        for (int i = 0; i < 5; i++)
        {
            arrayList.Add("robin"+i);
        }
    }
}
