/*
 * Runs the add-in against the configured service. It lists account alpha's service users and
 * prints the returned id and each table row, then creates a service user, checks that user's login
 * and looks up a taxpayer by code.
 */
using System;
using NtosAddin;

// The 1C application's part: calls a few jobs and prints what comes back.
class Program
{
	static void Main()
	{
		AddIn addIn = new AddIn();
		Array outParams = null;
		object user_id = addIn.Call("GetSerUsers", new object[] { "alpha", "alpha1" }, ref outParams);
		Console.WriteLine("GetSerUsers: " + user_id);
		// The table comes back as the first outParams element. It is a two-dimensional array
		// indexed [column, row].
		Array table = (Array)outParams.GetValue(0);
		for (int row = 0; row < table.GetLength(1); row++)
		{
			Console.WriteLine(table.GetValue(0, row) + " " + table.GetValue(2, row));
		}
		Console.WriteLine("create_ser_user: " + addIn.Call("create_ser_user", new object[] { "alpha", "alpha1", "", "", "shop", "p" }, ref outParams));
		Console.WriteLine("chek: " + addIn.Call("chek", new object[] { "shop", "p", 0 }, ref outParams) + " " + outParams.GetValue(0) + " " + outParams.GetValue(1));
		Console.WriteLine("get_un_id_from_tin: " + addIn.Call("get_un_id_from_tin", new object[] { user_id, "200000002", "shop", "p" }, ref outParams) + " " + outParams.GetValue(0));
	}
}
