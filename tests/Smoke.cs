using Xunit;
namespace ControlEtabs.Tests { public class Smoke { [Fact] public void Runs() { Assert.Equal("مدل جانبی", WorkflowReadiness.RoleName("Lateral")); } } }
