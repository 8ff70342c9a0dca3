using System.Collections.Generic;
using Flare.Framework.Core;
using Xunit;

namespace DalteRix.Tests.ClientLibrary
{
    /// <summary>
    /// The command base relays Execute and CanExecute, with their parameter, to its delegates.
    /// </summary>
    public class RelayCommandTests
    {
        [Fact]
        public void ExecuteAndCanExecuteGoToTheDelegatesWithTheParameter()
        {
            List<object> executed = new List<object>();
            RelayCommand command = new RelayCommand(executed.Add, parameter => "ok".Equals(parameter));

            command.Execute("first");

            Assert.Equal(new object[] { "first" }, executed);
            Assert.True(command.CanExecute("ok"));
            Assert.False(command.CanExecute("no"));
        }

        [Fact]
        public void CommandWithoutCanExecuteDelegateCanAlwaysExecute()
        {
            RelayCommand command = new RelayCommand(parameter => { });

            Assert.True(command.CanExecute(null));
        }
    }
}
