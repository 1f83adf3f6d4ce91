/*
 * Types asd into the UI Text one character every delay seconds, then cancels the repeat after the
 * last character.
 */
using UnityEngine;
using UnityEngine.UI;

public class myTypewriter : MonoBehaviour {
    public string asd;
    public float delay;
    private int index;
    

	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = string.Empty;
        InvokeRepeating("assignValues", delay, delay);
	}
    void assignValues()
    {
        // A space gets appended twice, once here and once below, which doubles each gap between
        // words.
        if (asd[index] == ' ')
        {

            GetComponent<Text>().text += " ";
        }
        GetComponent<Text>().text += asd[index];
        if (index < asd.Length - 1)
        {
            
            index++;
        }
        else
        {
            CancelInvoke();
            
        }
    }

}
