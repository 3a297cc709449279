using Xunit;

public class CameraTests
{
    [Fact]
    public void ClampAngleUnwrapsOneTurnThenClamps()
    {
        Assert.Equal(-10, CameraPhysics.ClampAngle(-370, -10, 80));
        Assert.Equal(10, CameraPhysics.ClampAngle(370, -10, 80), 3);
        Assert.Equal(80, CameraPhysics.ClampAngle(100, -10, 80));
    }
}
