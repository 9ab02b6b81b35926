/*
 * Keeps one persistent object that holds settings, best rounds, per-stage completion counts, an ad
 * counter and trophy flags across scenes. The first instance to wake marks itself
 * DontDestroyOnLoad, loads the save file, applies the stored volume and sends a first-time player
 * to the Info scene. Later instances destroy themselves. Save and Load move the fields through a
 * nested GameData copy and a BinaryWriter or BinaryReader, so both methods must keep the same
 * field order and types.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;

public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Static handle to the surviving instance, set only in the first copy's Awake.
    /// </summary>
    public static GameControl control;

    public bool showedTutorial;
    public float volume;

    public int bestRoundsCompleted;

    public int lifetimeCompleteStage1, lifetimeCompleteStage2, lifetimeCompleteStage3, lifetimeCompleteStage4, lifetimeCompleteStage5;

    public int adCounter;

    //Trophies
    public bool trophyTin;
    public bool trophyBronze;
    public bool trophySilver;
    public bool trophyGold;
    public bool trophyPlatinum;

    void Awake()
    {
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
            // Load runs before the volume is applied, so AudioListener.volume gets the saved
            // value; with no save file it gets the field's current value.
            Load();
            AudioListener.volume = volume;

            if (showedTutorial == false)
            {
                Debug.Log("First Time Opening");
                // Set in memory only. It reaches the file when Save is next called, since Awake
                // does not save.
                showedTutorial = true;
                SceneManager.LoadScene("Info");
            }
            else
            {
                Debug.Log("NOT First Time Opening");
            }

        }

        else if (control != this)
        {
            // A scene holding another GameControl reaches this branch on load, so that copy is
            // removed and the first one keeps its state.
            Destroy(gameObject);
        }
    }

    public void Save()
    {
        // File.Create replaces any existing file, so each save writes the whole state.
        FileStream file = File.Create(Application.persistentDataPath + "/gameData.sav");
        BinaryWriter writer = new BinaryWriter(file);
        GameData data = new GameData();

        data.showedTutorial = showedTutorial;
        data.volume = volume;

        data.bestRoundsCompleted = bestRoundsCompleted;
        
        data.lifetimeCompleteStage1 = lifetimeCompleteStage1;
        data.lifetimeCompleteStage2 = lifetimeCompleteStage2;
        data.lifetimeCompleteStage3 = lifetimeCompleteStage3;
        data.lifetimeCompleteStage4 = lifetimeCompleteStage4;
        data.lifetimeCompleteStage5 = lifetimeCompleteStage5;
         
        data.adCounter = adCounter;

        data.trophyTin = this.trophyTin;
        data.trophyBronze = this.trophyBronze;
        data.trophySilver = this.trophySilver;
        data.trophyGold = this.trophyGold;
        data.trophyPlatinum = this.trophyPlatinum;

        // This order is the file layout: one bool, one float, seven ints and five bools, 1 + 4 +
        // 28 + 5 = 38 bytes. Load reads them in the same sequence.
        writer.Write(data.showedTutorial);
        writer.Write(data.volume);
        writer.Write(data.bestRoundsCompleted);
        writer.Write(data.lifetimeCompleteStage1);
        writer.Write(data.lifetimeCompleteStage2);
        writer.Write(data.lifetimeCompleteStage3);
        writer.Write(data.lifetimeCompleteStage4);
        writer.Write(data.lifetimeCompleteStage5);
        writer.Write(data.adCounter);
        writer.Write(data.trophyTin);
        writer.Write(data.trophyBronze);
        writer.Write(data.trophySilver);
        writer.Write(data.trophyGold);
        writer.Write(data.trophyPlatinum);
        writer.Close();
    }

    public void Load()
    {
        // With no file, every field keeps the value it already holds.
        if (File.Exists(Application.persistentDataPath + "/gameData.sav"))
        {
            FileStream file = File.Open(Application.persistentDataPath + "/gameData.sav", FileMode.Open);
            BinaryReader reader = new BinaryReader(file);

            GameData data = new GameData();

            // A file shorter than 38 bytes makes a read throw EndOfStreamException. Finally still
            // closes the file, the exception leaves Load, and no field below is changed.
            try
            {
                data.showedTutorial = reader.ReadBoolean();
                data.volume = reader.ReadSingle();
                data.bestRoundsCompleted = reader.ReadInt32();
                data.lifetimeCompleteStage1 = reader.ReadInt32();
                data.lifetimeCompleteStage2 = reader.ReadInt32();
                data.lifetimeCompleteStage3 = reader.ReadInt32();
                data.lifetimeCompleteStage4 = reader.ReadInt32();
                data.lifetimeCompleteStage5 = reader.ReadInt32();
                data.adCounter = reader.ReadInt32();
                data.trophyTin = reader.ReadBoolean();
                data.trophyBronze = reader.ReadBoolean();
                data.trophySilver = reader.ReadBoolean();
                data.trophyGold = reader.ReadBoolean();
                data.trophyPlatinum = reader.ReadBoolean();
            }
            finally
            {
                reader.Close();
            }

            // Fields are copied only after every read has succeeded, so a failed read never leaves
            // a half-loaded state.
            showedTutorial = data.showedTutorial;
            volume = data.volume;

            bestRoundsCompleted = data.bestRoundsCompleted;

            lifetimeCompleteStage1 = data.lifetimeCompleteStage1;
            lifetimeCompleteStage2 = data.lifetimeCompleteStage2;
            lifetimeCompleteStage3 = data.lifetimeCompleteStage3;
            lifetimeCompleteStage4 = data.lifetimeCompleteStage4;
            lifetimeCompleteStage5 = data.lifetimeCompleteStage5;

            adCounter = data.adCounter;

            trophyTin = data.trophyTin;
            trophyBronze = data.trophyBronze;
            trophySilver = data.trophySilver;
            trophyGold = data.trophyGold;
            trophyPlatinum = data.trophyPlatinum;
        }
    }

    /// <summary>
    /// Staging copy with the same fields as GameControl; Save and Load fill it and move it field by
    /// field.
    /// </summary>
    [System.Serializable]
    class GameData
    {
        public bool showedTutorial;
        public float volume;

        public int bestRoundsCompleted;

        public int lifetimeCompleteStage1, lifetimeCompleteStage2, lifetimeCompleteStage3, lifetimeCompleteStage4, lifetimeCompleteStage5;

        public int adCounter;

        public bool trophyTin;
        public bool trophyBronze;
        public bool trophySilver;
        public bool trophyGold;
        public bool trophyPlatinum;
    }
}
