// Stand-in for NetFwTypeLib, the Windows firewall's COM types (part of the operating system): the
// types and members the code names, nothing more. No firewall object can be created here; the code
// that asks for one swallows the failure.
using System.Collections;

namespace NetFwTypeLib
{
	public enum NET_FW_RULE_DIRECTION_
	{
		NET_FW_RULE_DIR_IN = 1,
		NET_FW_RULE_DIR_OUT = 2
	}

	public enum NET_FW_ACTION_
	{
		NET_FW_ACTION_ALLOW = 1
	}

	public interface INetFwRule
	{
		NET_FW_ACTION_ Action { get; set; }

		bool Enabled { get; set; }

		string InterfaceTypes { get; set; }

		string ApplicationName { get; set; }

		string Name { get; set; }

		NET_FW_RULE_DIRECTION_ Direction { get; set; }
	}

	public interface INetFwRules : IEnumerable
	{
		void Add(INetFwRule rule);

		void Remove(string name);
	}

	public interface INetFwPolicy2
	{
		INetFwRules Rules { get; }
	}
}
