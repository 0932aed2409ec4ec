/*
 * Adds two parameterless calls to IController. This EnableSUC overloads IController's
 * EnableSUC(bool, byte).
 */
namespace Pridevex.ZWave.Devices
{
    public interface IStaticUpdateController : IController
    {
        void EnableSUC();

        void CreateNewPrimaryController();
    }
}
