/*
 * Keeps one object alive across scene loads that holds the player's position, yaw, level name and
 * a saved flag. It also queues scene names and unloads them on the next frame. Other scripts reach
 * it through the static instance. Save writes the state as JSON to a file in the persistent data
 * folder, and Load reads that file back, sets the saved flag, and for one level name replaces the
 * stored position with fixed coordinates.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using System.IO;


public class SaveSystem : MonoBehaviour {
    public static SaveSystem instance;
    public List<string> scenesToUnload = new List<string>();
    public Vector3 pos;
    public bool saved;
    public float rot;
    public string level;

    void Awake()
    {
        // The first copy survives scene loads and becomes the shared instance. A later copy, such
        // as one in a reloaded scene, destroys itself so only one object holds the state.
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }
    void Update()
    {
        // Unloading waits until Update, so every name added during a frame is unloaded together.
        // The list is cleared after the loop because changing it inside the foreach would throw.
        if (scenesToUnload.Count > 0)
        {
            foreach (var loadedScene in scenesToUnload)
            {
                SceneManager.UnloadScene(loadedScene);
            }
            scenesToUnload.Clear();
        }


    }
    public void addSceneToUnload(string name)
    {
        scenesToUnload.Add(name);
    }

    /// <summary>
    /// For the four named levels p is ignored and fixed coordinates are used, so level must be set
    /// before this call. Otherwise x is shifted: p=(10,5,3) gives (12,5,3).
    /// </summary>
    public void setPos(Vector3 p)
    {
        if(level=="ToHome1")
        {
            pos.x = 336.33f;
            pos.y = 20;
            pos.z = 172.17f;
        }
        else if(level=="ToGym1")
        {
            pos.x = 368.812f;
            pos.y = 20;
            pos.z = 327.94f;
        }
        else if(level=="ToHorse1")
        {
            pos.x = 281.41f;
            pos.y = 20;
            pos.z = 494.637f;
        }
        else if(level=="ToGarden1")
        {
            pos.x =637.403f;
            pos.y = 20;
            pos.z = 443.033f;
        }
        else
        {
            pos.x = p.x + 2;
            pos.y = p.y;
            pos.z = p.z;
        }
    }
    public Vector3 getPos()
    {
        return pos;
    }

    public void setRot(float yaw)
    {
        rot = yaw;

    }
    public float getRot()
    {

        return rot;
    }
    public void setLevel(string l)
    {
        level = l;
    }
    public string getLevel()
    {

        return level;
    }
    public void setSaved(bool value)
    {
        saved = value;
    }
    public bool isSaved()
    {
        return saved;
    }
    public void Save()
    {
        PlayerData data = new PlayerData();
        data.x=pos.x;
        data.y=pos.y;
        data.z=pos.z;
        data.r=rot;
        data.l=level;
        // Each call overwrites the same file that Load reads.
        File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            PlayerData data = null;
            try
            {
                data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath +
                    "/playerInfo.dat"));
            }
            catch (System.ArgumentException)
            {
                data = null;
            }
            if (data == null)
            {
                saved = false;
                return;
            }
            // Unlike other levels, the stored coordinates are ignored for "xxHome". Otherwise x
            // gets the same +2 shift as the setPos fallback.
            if (data.l=="xxHome")
            {
                pos.x = 841.2722f;
                pos.y = 1.210763f;
                pos.z = 170.8203f;
            }
            else
            {
                pos.x = data.x+2;
                pos.y = data.y;
                pos.z = data.z;
            }
            level=data.l;
            rot=data.r;
            saved=true;
        }
        else
        {
            saved= false;
        }
    }
}

/// <summary>
/// JsonUtility writes and reads the public fields by name, so renaming a field stops existing save
/// files from loading into it.
/// </summary>
[System.Serializable]
class PlayerData{
        public float x;
        public float y;
        public float z;
        public float r;
        public string l;
    }
