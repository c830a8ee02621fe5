// Stand-in for the WindowsFirewallHelper library. The Windows firewall belongs to the host, so this
// only holds, for the running process, the application rules the kiosk creates and adds.
using System.Collections.Generic;

namespace WindowsFirewallHelper
{
    public enum FirewallAction { Allow }

    public enum FirewallDirection { Inbound, Outbound }

    public interface IFirewallRule
    {
        string Name { get; }
        FirewallDirection Direction { get; set; }
    }

    public class FirewallManager
    {
        private class ApplicationRule : IFirewallRule
        {
            public string Name { get; set; }
            public FirewallDirection Direction { get; set; }
        }

        public static FirewallManager Instance { get; } = new FirewallManager();

        public ICollection<IFirewallRule> Rules { get; } = new List<IFirewallRule>();

        public IFirewallRule CreateApplicationRule(string name, FirewallAction action, string filename)
        {
            return new ApplicationRule { Name = name, Direction = FirewallDirection.Inbound };
        }
    }
}
