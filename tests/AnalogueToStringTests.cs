/// <summary>
/// Checks the ANALOGUETOSTRING module through a Session: driving INPUTVALUE n prints STRINGVALUE[n]
/// on STRINGEQUATE, a repeated value prints nothing more, and a value whose parameter was never set
/// prints nothing.
/// </summary>
public class AnalogueToStringTests
{
    [Fact]
    public void AnalogValueSelectsItsStringParameterOncePerChange()
    {
        var session = new Session("ANALOGUETOSTRING", "STRINGVALUE[1]=Off", "STRINGVALUE[2]=On");
        session.Drive("INPUTVALUE 1", "INPUTVALUE 1", "INPUTVALUE 0");
        Assert.Equal(["STRINGEQUATE = On", "STRINGEQUATE = Off"], session.Printed);
    }

    [Fact]
    public void ValuePastTheLastParameterLeavesTheOutputAndTheModuleGoesOn()
    {
        var session = new Session("ANALOGUETOSTRING", "STRINGVALUE[255]=Last");
        session.Drive("INPUTVALUE 255", "INPUTVALUE 254");
        Assert.Equal(["STRINGEQUATE = Last"], session.Printed);
    }
}
