using Pridevex.ZWave.Devices;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class CommandClassesStoreTests
    {
        [Fact]
        public void StoredClassesSurviveAReloadAndAreCleared()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                ICommandClassesStore store = controller.CommandClassesStore;
                store.Load();
                Assert.True(store.Store(8, 0x25));
                Assert.True(store.Store(2, 0x31));
                Assert.True(store.Store(2, 0x25));
                Assert.Equal(new byte[] { 0x25, 0x31 }, store.CmdClasses(2));

                store.Load();
                Assert.True(store.IsSupported(8, 0x25));
                Assert.False(store.IsSupported(16, 0x25));
                Assert.False(store.IsSupported(8, 0x31));
                Assert.Equal(new byte[] { 0x25 }, store.CmdClasses(8));
                Assert.Equal(32, store.Items.Length);

                store.ClearEEPROMData();
                Assert.True(store.Store(2, 0x31));
                store.Load();
                Assert.Equal(new byte[] { 0x31 }, store.CmdClasses(2));
                Assert.Null(store.CmdClasses(8));
                Assert.False(store.IsSupported(8, 0x25));
            }
        }

        [Fact]
        public void ReusesTheSlotOfAClassAndRefusesAFullTable()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                ICommandClassesStore store = controller.CommandClassesStore;
                store.Load();
                for (byte cmdClass = 1; cmdClass <= 32; cmdClass++)
                    Assert.True(store.Store(16, cmdClass));
                Assert.True(store.Store(9, 32));
                Assert.False(store.Store(9, 33));
                Assert.True(store.IsSupported(9, 32));
                Assert.Equal(32, store.CmdClasses(16).Length);
                Assert.False(store.IsSupported(9, 33));
            }
        }
    }
}
