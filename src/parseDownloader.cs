/*
 * Fetches the Parse "config" objects at startup and saves the store links and two play-now flags
 * in PlayerPrefs. The query runs as a task whose continuation copies each object's fields into
 * instance fields, so when several objects return, the last one's values remain. Start's coroutine
 * waits for that task and then hands the values to store.
 */
using UnityEngine;
using Parse;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

public class parseDownloader : MonoBehaviour {
    IEnumerable<ParseObject> results;
    string playStoreLink, ituneLink;
    int playNowBtnAndroid, playNowBtnIOS;
    
    private IEnumerator Start()
    {
        print("Enable called");
        
        ParseQuery<ParseObject> query = ParseObject.GetQuery("config");
        Task parallel = query
              .FindAsync()
              .ContinueWith(t =>
              {
                  // A faulted or canceled task leaves results null; a fault is only logged.
                  if (t.IsCompleted && !t.IsFaulted && !t.IsCanceled)
                  {
                      results = t.Result;
                      foreach (ParseObject data in results)
                      {
                          playStoreLink = data["playStoreLink"].ToString();
                          ituneLink = data["ituneLink"].ToString();
                          // These flags arrive as objects and are converted through their string
                          // form, so the stored value is whatever integer that text parses to.
                          playNowBtnAndroid = int.Parse(data["playNowBtnAndroid"].ToString());
                          playNowBtnIOS = int.Parse(data["playNowBtnIOS"].ToString());
                          print(playStoreLink);
                          print(ituneLink);
                          print(playNowBtnAndroid);
                          print(playNowBtnIOS);
                          
                      }
                  }
                  else if (t.IsFaulted)
                  {
                      Debug.Log(t.Exception);
                  }
              });

        // Polls each frame. store runs only after a query that answered, so a failed one keeps
        // the saved values.
        while (!parallel.IsCompleted)
        {
            yield return null;
        }
        if (results != null) store();
    }
    /// <summary>
    /// Writes the four values from the fields as they stand, under keys named in Constants.
    /// </summary>
    void store()
    {
        PlayerPrefs.SetString(Constants.playStoreLinkString, playStoreLink);
        PlayerPrefs.SetString(Constants.ituneLinkString, ituneLink);
        PlayerPrefs.SetInt(Constants.playNowBtnAndroid, playNowBtnAndroid);
        PlayerPrefs.SetInt(Constants.playNowBtnIOS, playNowBtnIOS);
        print("Home Screen : " + playStoreLink);
        print(string.Empty);
    }
}
