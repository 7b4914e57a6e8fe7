/*
 * Types a fixed message one character at a time on a TextMesh. Each run of WriteText waits 0.1 s,
 * shows the next prefix from Message, plays typeWriterSound through this object's AudioSource, and
 * then starts itself again. After the last prefix it waits 2 s more and hides the TextMesh's
 * object.
 */
using UnityEngine;
using System.Collections;

public class MessageText : MonoBehaviour
{
    public TextMesh TM;
    string[] Message;
    int counter;

    public AudioClip typeWriterSound;
    void Start()
    {
        // Each entry is one character longer than the one before it, so the 26 entries give about
        // 2.6 s of typing.
        Message = new string[] {
"R",
"Re",
"Res",
"Resc",
"Rescu",
"Rescue",
"Rescue ",
"Rescue t",
"Rescue th",
"Rescue the",
"Rescue the ",
"Rescue the A",
"Rescue the Ar",
"Rescue the Are",
"Rescue the Area",
"Rescue the Area ",
"Rescue the Area f",
"Rescue the Area fr",
"Rescue the Area fro",
"Rescue the Area from",
"Rescue the Area from ",
"Rescue the Area from E",
"Rescue the Area from En",
"Rescue the Area from Ene",
"Rescue the Area from Enem",
"Rescue the Area from Enemy"
        };
        StartCoroutine("WriteText");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator WriteText()
    {
        yield return new WaitForSeconds(0.1f);

        if (counter < Message.Length)
        {
            TM.text = Message[counter];
            counter++;
            GetComponent<AudioSource>().PlayOneShot(typeWriterSound);
            Debug.Log("writing text");
            StartCoroutine("WriteText");
        }
        else
        {
            yield return new WaitForSeconds(2);
            StopCoroutine("WriteText");
            TM.gameObject.SetActive(false);
        }
    }
}
