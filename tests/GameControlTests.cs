/*
 * Checks GameControl's launch, single-instance and save-file behaviour in SceneTest's per-test
 * folder. A launch without a save file loads Info and marks the tutorial as shown. A launch after
 * a save stays where it is and restores the volume. Save and Load are compared field by field, and
 * a short file throws while leaving every field as it was.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameControlTests : SceneTest
{
    [Fact]
    public void FirstLaunchLoadsTheTutorial()
    {
        GameScene scene = GameScene.Build();

        Assert.Equal("Info", SceneManager.loadedScene);
        Assert.True(scene.gameControl.showedTutorial);
    }

    [Fact]
    public void LaterLaunchStaysAndAppliesTheSavedVolume()
    {
        GameScene.Build().gameControl.volume = 0.25f;
        GameControl.control.Save();
        // Reset clears the loaded scene, and nulling the static lets the next GameControl take
        // over rather than destroy itself; the save file remains because the folder has not
        // changed.
        Engine.Reset();
        GameControl.control = null;

        GameScene.Build();

        Assert.Null(SceneManager.loadedScene);
        Assert.Equal(0.25f, AudioListener.volume);
    }

    [Fact]
    public void SecondGameControlDestroysItself()
    {
        GameScene scene = GameScene.Build();

        // The object is active, so AddComponent wakes it at once, and it finds GameControl.control
        // already set.
        GameControl second = new GameObject().AddComponent<GameControl>();

        Assert.Same(scene.gameControl, GameControl.control);
        // The implicit bool is false once the object is destroyed.
        Assert.False(second.gameObject);
    }

    [Fact]
    public void SaveThenLoadBringsEveryFieldBack()
    {
        GameControl control = GameScene.Build().gameControl;
        FieldInfo[] fields = typeof(GameControl).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        for (int i = 0; i < fields.Length; i++)
        {
            // Bools alternate by index, floats get 0.5 and every other field gets its index plus
            // one, so no two ints are equal and a swapped pair would show.
            fields[i].SetValue(control, fields[i].FieldType == typeof(bool) ? i % 2 == 0 : fields[i].FieldType == typeof(float) ? 0.5f : (object)(i + 1));
        }
        GameObject holder = new GameObject();
        // Kept inactive, so the loading GameControl never wakes and does not destroy itself as a
        // second instance.
        holder.SetActive(false);
        GameControl loaded = holder.AddComponent<GameControl>();

        control.Save();
        loaded.Load();

        Assert.Equal(38, new FileInfo(saveFile).Length);
        Assert.All(fields, field => Assert.Equal(field.GetValue(control), field.GetValue(loaded)));
    }

    [Fact]
    public void ShortFileThrowsAndLeavesTheFields()
    {
        GameControl control = GameScene.Build().gameControl;
        // Three bytes end the stream before Load has read all it needs.
        File.WriteAllBytes(saveFile, new byte[] { 0, 0, 0 });

        Assert.Throws<EndOfStreamException>(() => control.Load());
        Assert.True(control.showedTutorial);
        Assert.Equal(1f, control.volume);
    }

    [Fact]
    public void AutoSaveWritesTheFileWhenItStarts()
    {
        GameScene.Build();
        Assert.False(File.Exists(saveFile));

        // Build only wakes the objects; AutoSave writes the file in its Start, which this first
        // frame runs.
        Engine.Frame(0f);

        Assert.True(File.Exists(saveFile));
    }
}
