/*
 * Mode codes with the same names and values as CreateNewPrimaryControllerMode: 2, 5 and 6.
 */
namespace Pridevex.ZWave.Enums
{
    public enum ControllerChangeMode
    {
        Start = 2,
        Stop = 5,
        StopFailed = 6,
    }
}
