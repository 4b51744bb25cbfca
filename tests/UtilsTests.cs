/*
 * Checks that Utils scales 800x480 layout values to the current screen.
 */
using UnityEngine;
using Xunit;

public class UtilsTests
{
    [Fact]
    public void LayoutValuesFor800x480ScaleToTheScreen()
    {
        Screen.SetResolution(1280, 720, true);
        Assert.Equal(640f, Utils.getX(400));
        Assert.Equal(360f, Utils.getY(240));
        Assert.Equal(Utils.getX(400), Utils.percX(400));
        Assert.Equal(Utils.getY(240), Utils.percY(240));
        // Restores 800x480 for later tests.
        Screen.SetResolution(800, 480, true);
    }
}
