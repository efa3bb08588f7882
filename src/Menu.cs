/*
 * Runs the start screen, the 60-second level timer and game over. The start button enables
 * Generator, and from then on Update counts time down. When time reaches 0, OnGUI shows GAME OVER,
 * saves the level through Config if it beats the stored one, and reloads scene 0 after 3 seconds.
 */
using UnityEngine;
using System.Collections;


public class Menu : MonoBehaviour {
    bool started = false;
    bool reloading = false;
    float k1, k2;
    public int nomerurovnya;
    public GameObject txt;
	public float time = 60;
    public bool t = true;
    public Texture start = new Texture();
    public Texture game_over = new Texture();
    public Texture level = new Texture();
	GUIStyle a = new GUIStyle();
	public Font f = new Font();
    private int bestLevel = 1;
    void Start()
    {
        bestLevel = Config.Load();
        GameObject.Find("txtHS").GetComponent<TextMesh>().text = "LEVEL " + bestLevel.ToString();
		k2 = Screen.height/480.0f;
        k1 = Screen.width/320.0f;

    }

    IEnumerator ReloadLevel()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel(0);
        
    }
    void Update()
    {
        if (started == true)
        {
            time = time - Time.deltaTime;
        }
		if((time<=10.0f)&&(time>0f))
		{
			txt.renderer.material.color = Color.red;
            // Below 10 seconds the text pulses: time % 0.5 falls from just under 0.5 to 0, so the
            // scale sweeps from 1.5 to 1 twice a second.
            txt.transform.localScale = new Vector3(1f + time % 0.5f, 1f + time % 0.5f, 1f);
		}
		if (time <= 0)
		{
			t = false;
		}
		
		
    }

	void OnGUI()
    {
		GUI.skin.font = f;
        if (started == false)
        {
            if (GUI.Button(new Rect(Screen.width / 2f - k1 * 80.0f, Screen.height / 2f - 40.0f, k1 * 160.0f, k2 * 80.0f), start))
            {
                started = true;
                ((Generator)Camera.mainCamera.gameObject.GetComponent("Generator")).enabled = true;
                DestroyImmediate(Camera.allCameras[2].gameObject);
            }

        }


        else
        {

            if (t == true)
            {
                txt.GetComponent<TextMesh>().text = time.ToString("0.00");
				GameObject.Find("txtLvl").GetComponent<TextMesh>().text = "LEVEL: " + nomerurovnya.ToString();

            }
            else
            {
				GameObject.Find("txtLvl").GetComponent<TextMesh>().text =string.Empty;
                txt.GetComponent<TextMesh>().text = "GAME OVER";
                if (Config.Load() < nomerurovnya)
                {
                    Config.Save(nomerurovnya);
                }
                // OnGUI runs several times per frame, so this flag makes the reload coroutine
                // start only once.
                if (reloading == false)
                {
                    reloading = true;
                    StartCoroutine("ReloadLevel");
                }
            }
        }
    }
}
