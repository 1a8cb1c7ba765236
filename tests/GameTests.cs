using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        File.Delete("PlayerPrefs.txt");
        PlayerPrefs.Load();
    }

    [Fact]
    public void SavedFlagsReadBackWhatWasSet()
    {
        Assert.False(Constant.GetRateUsStatus());
        Constant.SetPuppiesAdult(true);
        Constant.SetFriend1Status(false);
        Constant.SetFriend2Status(true);
        Constant.SetWifeStatus(true);
        Constant.SetRateUsStatus(true);
        Constant.SetMusicStatus(false);
        Constant.SetSoundStatus(true);
        Assert.Equal(1, PlayerPrefs.GetInt(Constant.PuppyAdult));
        Assert.True(Constant.GetPuppiesAdult());
        Assert.False(Constant.Getfriend1Status());
        Assert.True(Constant.Getfriend2Status());
        Assert.True(Constant.GetWifeStatus());
        Assert.True(Constant.GetRateUsStatus());
        Assert.False(Constant.GetMusicStatus());
        Assert.True(Constant.GetSoundStatus());
        Constant.SetWifeStatus(false);
        Assert.False(Constant.GetWifeStatus());
    }
}
