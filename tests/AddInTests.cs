/*
 * Exercises the add-in end to end through one shared AddIn, against whatever service
 * NTOS_SERVICE_URL names, so every test sees what the others created. Run flattens one Call into
 * an array: the return value at 0, then the outParams. As puts the account id first and that
 * account's service user and password last. Column reads one column of a returned table. Each test
 * gives its invoices distinct overhead numbers, dates or buyers, so single-row checks exclude
 * other tests' rows.
 */
using System;
using System.Linq;
using NtosAddin;
using Xunit;

// Account 11 (taxpayer 1, service user t11) sells to 12 (taxpayer 2, t12) and to taxpayer 3.
public class AddInTests
{
	static AddIn addIn = new AddIn();
	static DateTime day = new DateTime(2021, 3, 4);

	static AddInTests()
	{
		// Creates service users t11 and t12, password p, under accounts alpha and beta; every As
		// call logs in with one of them.
		Run("create_ser_user", "alpha", "alpha1", "", "", "t11", "p");
		Run("create_ser_user", "beta", "beta2", "", "", "t12", "p");
	}

	static object[] Run(string method, params object[] paParams)
	{
		Array outParams = null;
		object result = addIn.Call(method, paParams, ref outParams);
		return new[] { result }.Concat(outParams.Cast<object>()).ToArray();
	}

	static object[] As(int user_id, string method, params object[] paParams) =>
		Run(method, new object[] { user_id }.Concat(paParams).Concat(new[] { "t" + user_id, "p" }).ToArray());

	static object[] Column(object[] result, string name)
	{
		Array table = (Array)result[1];
		// Row 0 holds the column names, so the column is found there and values are read from row
		// 1 on. A table with only its header row gives an empty array.
		int column = Enumerable.Range(0, table.GetLength(0)).First(c => name.Equals(table.GetValue(c, 0)));
		return Enumerable.Range(1, table.GetLength(1) - 1).Select(row => table.GetValue(column, row)).ToArray();
	}

	static object Invoice(int buyer_un_id, string overhead_no, DateTime operation_date) =>
		As(11, "save_invoice", 0, operation_date, 1, buyer_un_id, overhead_no, operation_date, 0)[1];

	[Fact]
	public void Connect()
	{
		// what_is_my_ip must return the URL's host text. So the URL has to name the service by the
		// IP address at which it sees the caller, not by a host name.
		Assert.Equal(new Uri(Environment.GetEnvironmentVariable("NTOS_SERVICE_URL")).Host, Run("what_is_my_ip")[0]);
	}

	[Fact]
	public void ServiceUsers()
	{
		Run("create_ser_user", "beta", "beta2", "shop", "", "u12", "p");
		Run("update_ser_user", "beta", "beta2", "till", "", "u12", "q");
		object[] chek = Run("chek", "u12", "q", 0);
		Assert.Equal(12, chek[1]);
		Assert.Contains(chek[2], Column(Run("GetSerUsers", "beta", "beta2"), "id"));
		Assert.Equal("till", Column(Run("get_ser_users_notes", "u12"), "notes").Single());
	}

	[Fact]
	public void TaxpayerLookUpsAndBadParams()
	{
		Assert.Equal(new object[] { 2, "BETA LLC" }, As(11, "get_un_id_from_tin", "200000002"));
		Assert.Equal(new object[] { "200000003", "GAMMA LLC" }, As(11, "get_tin_from_un_id", 3));
		Assert.Equal("GAMMA LLC", As(11, "get_org_name_from_un_id", 3)[0]);
		Assert.Equal(1, As(11, "get_un_id_from_user_id")[0]);
		// A double where an int is expected surfaces as InvalidCastException, and a missing third
		// argument as IndexOutOfRangeException, because Call rethrows the wrapper's own exception.
		Assert.Throws<InvalidCastException>(() => Run("get_un_id_from_user_id", 11.0, "t11", "p"));
		Assert.Throws<IndexOutOfRangeException>(() => Run("chek", "t11", "p"));
		// The t12 login does not belong to account 11, so the lookup gives -1.
		Assert.Equal(-1, Run("get_un_id_from_user_id", 11, "t12", "p")[0]);
	}

	[Fact]
	public void SaveAndGetInvoice()
	{
		object inv = Invoice(2, "W1", day);
		As(11, "save_invoice", inv, day, 1, 3, "W2", day, 5);
		object[] got = As(11, "get_invoice", inv);
		// reg_dt is set by the service when the invoice is made, so it is blanked before
		// comparing.
		got[4] = null;
		Assert.Equal(new object[] { true, "EA", inv, day, null, 1, 3, "W2", day, 0, null, null, 0, 0, 0, 5, 0 }, got);
		// The second save moved the buyer from taxpayer 2 to 3, so account 12 is no longer a party
		// and cannot read the invoice.
		Assert.Equal(false, As(12, "get_invoice", inv)[0]);
	}

	[Fact]
	public void InvoiceLines()
	{
		object inv = Invoice(2, "D", day);
		object id = Run("save_invoice_desc", 11, 0, "t11", "p", inv, "Beer", "l", 1, 2, 0, 0, 1)[1];
		// Reusing the same id overwrites the Beer line instead of adding one. The quantity given
		// as the text 2.5 must come back as decimal 2.5.
		Run("save_invoice_desc", 11, id, "t11", "p", inv, "Wine", "l", "2.5", 3, 0.5, 0m, 2);
		Assert.Equal(2.5m, Column(As(12, "get_invoice_desc", inv), "g_number").Single());
		As(11, "delete_invoice_desc", id, inv);
		Assert.Empty(Column(As(11, "get_invoice_desc", inv), "id"));
	}

	[Fact]
	public void InvoiceStatus()
	{
		object inv = Invoice(2, "S", day);
		// Only the buyer may accept: the seller's attempt is refused, while the buyer's sets
		// status 2.
		Assert.Equal(false, As(11, "acsept_invoice_status", inv, 2)[0]);
		As(12, "acsept_invoice_status", inv, 2);
		Assert.Equal(2, As(11, "get_invoice", inv)[9]);
		As(12, "ref_invoice_status", inv, "late");
		// Refusing with a reason puts the invoice in status 3, which the buyer's status-3 list
		// then shows.
		Assert.Equal("late", Column(As(12, "get_buyer_invoices_r", 2, 3), "ref_text").Single());
		Assert.Equal(true, As(11, "change_invoice_status", inv, 1)[0]);
	}

	[Fact]
	public void CorrectiveInvoice()
	{
		object inv = Invoice(2, "K", day);
		object[] made = As(11, "k_invoice", inv, 4);
		Assert.Equal(made, As(11, "get_makoreqtirebeli", inv));
		Assert.Equal(false, As(11, "get_makoreqtirebeli", made[1])[0]);
		Assert.Equal(4, As(12, "get_invoice", made[1])[14]);
	}

	[Fact]
	public void InvoiceLists()
	{
		DateTime from = new DateTime(2001, 1, 1), to = DateTime.Now.AddDays(1);
		Invoice(2, "L1", from);
		As(11, "change_invoice_status", Invoice(3, "L2", from), 7);
		Invoice(3, "L3", day);
		// The operation range from-to-from drops L3, made on day, and the buyer code drops L1,
		// leaving L2.
		Assert.Equal("L2", Column(As(11, "get_seller_invoices", 1, from, to, from, from, "E", "", "L", "200000003"), "overhead_no").Single());
		Assert.Empty(Column(As(11, "get_seller_invoices", 1, to, to, from, from, "", "", "", ""), "id"));
		Assert.Equal(DBNull.Value, Column(As(12, "get_buyer_invoices", 2, from, to, from, from, "", "", "", ""), "seq_num_s").Single());
		Assert.Equal("L2", Column(As(11, "get_seller_invoices_r", 1, 7), "overhead_no").Single());
	}

	[Fact]
	public void LookUpsByText()
	{
		object inv = Invoice(3, "T", day);
		Run("save_invoice_desc", 11, 0, "t11", "p", inv, "Bread", "kg", 1, 2, 0, 0, 0);
		Run("save_invoice_desc", 11, 0, "t11", "p", inv, "Brandy", "l", 1, 2, 0, 0, 0);
		Assert.Single(Column(As(11, "get_invoice_numbers", 1, "", 1), "f_number"));
		Assert.Equal("200000003", Column(As(11, "get_invoice_tins", 1, "200000003", 5), "tin").Single());
		// Bread and Brandy both start with Br, but only Bread starts with Bre.
		Assert.Equal("Bread", Column(As(11, "get_invoice_d", 1, "Bre", 5), "goods").Single());
	}

	[Fact]
	public void DeclarationsAndExcise()
	{
		object inv = Invoice(2, "C", day);
		// Each side files its own declaration number: 77 as seller, 88 as buyer. The 99 goes on an
		// invoice a month later, so period 202103 lists only 88 for account 12.
		As(11, "add_inv_to_decl", 77, inv);
		As(12, "add_inv_to_decl", 88, inv);
		As(12, "add_inv_to_decl", 99, Invoice(2, "C2", day.AddMonths(1)));
		Assert.Equal("77", As(11, "get_invoice", inv)[10]);
		Assert.Equal("88", Column(Run("get_seq_nums", "202103", 12, "t12", "p"), "seq_num").Single());
		Assert.Equal("Cigarettes", Column(Run("get_akciz", "Cig", 11, "t11", "p"), "title").Single());
	}

	[Fact]
	public void InvoiceRequests()
	{
		As(12, "save_invoice_request", 0, 2, 1, "R1", day, "please");
		As(12, "save_invoice_request", 0, 2, 3, "R2", day, "");
		object id = Column(As(12, "get_requested_invoices", 2), "id")[0];
		Assert.Equal(new object[] { true, 2, 1, "R1", day, "please" }, As(11, "get_invoice_request", id));
		As(11, "acsept_invoice_request_status", id, 1);
		Assert.Equal(1, Column(As(11, "get_invoice_requests", 1), "status").Single());
		As(12, "del_invoice_request", id, 2);
		Assert.Equal("R2", Column(As(12, "get_requested_invoices", 2), "overhead_no").Single());
	}

	[Fact]
	public void WaybillNumbers()
	{
		object inv = Invoice(2, "N", day);
		As(11, "save_ntos_invoices_inv_nos", inv, "N1", day);
		As(11, "save_ntos_invoices_inv_nos", inv, "N2", day);
		// Deletes the first listed number, N1, leaving N2 for the buyer.
		As(11, "delete_ntos_invoices_inv_nos", Column(As(11, "get_ntos_invoices_inv_nos", inv), "id")[0], inv);
		Assert.Equal("N2", Column(As(12, "get_ntos_invoices_inv_nos", inv), "overhead_no").Single());
	}
}
