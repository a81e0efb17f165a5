/*
 * Runs a countdown from timer each frame and draws it on screen with GUI boxes. It shows panel3
 * near the end, and at zero it shows a Unity ad if one is ready and reloads the current scene,
 * which starts the count again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Απαντητικός χρονόμετρος⁚το παιχνίδι τελιώνει ό χρόνος μηδενίζει 
/// </summary>
public class TimeDown : MonoBehaviour
{

  
	void Start ()
    {

        source = GetComponent<AudioSource>();
        panel3.SetActive(false);
        source.Stop();
    }

    private AudioSource source;
	// Update is called once per frame
	void Update ()
    {
        timer -= Time.deltaTime;

        // This plays only while timer is still at least 10.
        if (timer >= 10)
        {
           source.Play();
        }
        if (timer <= 1)
            panel3.SetActive(true);
        if (timer <= 0)
        {
            timer = 0;
            if (Advertisement.IsReady())
    			{
    				Advertisement.Show();
    			}
            Application.LoadLevel(Application.loadedLevel);

           
        }

        
    }

    public Font Font;
    
    public GameObject panel3;

    public float timer = 10f;
    void OnGUI()
    {

        GUI.color = Color.green;
        GUI.skin.font = Font;
        GUI.skin.box.fontSize = 90;
       GUI.Box(new Rect(230, 10, 270, 120), timer.ToString("0"));
        // The second box draws over the first at the same Rect, so below 10 the digits show red.
        if (timer < 10)
        {
            GUI.color = Color.red;

        }
        
        GUI.skin.font = Font;
        GUI.skin.box.fontSize = 90;
        
        GUI.Box(new Rect(230, 10, 270, 120), timer.ToString("0"));
    }

}
