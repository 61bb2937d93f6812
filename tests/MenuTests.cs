using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void OpeningTheMenuRestoresTimeAndLocalModeAndOpensModeSelectionForAStoredBack()
    {
        Time.timeScale = 0;
        Main_Menu.iscomputer = true;
        Scene.Load("1", back: 1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Main_Menu.iscomputer);
        Assert.True(Scene.Shown("SelectMode"));
        Assert.False(Scene.Shown("menuButtons"));
        Assert.Equal(0, PlayerPrefs.GetInt("Back"));
    }
}
