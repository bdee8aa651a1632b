/*
 * Calls the NtosService SOAP operations over HTTP, one method per operation. Each method packs its
 * arguments, in declared order, into the array given to SoapHttpClientProtocol.Invoke under its
 * own name. Invoke returns an object array: element 0 is the reply's return value, and the later
 * elements are the ref and out values in declared order. The method unboxes these back into typed
 * results. Most operations carry su and sp, a service user name and password.
 */
namespace NtosAddin.ge.mof.revenue.www
{
	using System;
	using System.Data;
	using System.Web.Services;
	using System.Web.Services.Protocols;

	/// <summary>
	/// This namespace applies to every operation here. Request elements and default SOAP actions
	/// are built from it and the method names, so it must match the service's.
	/// </summary>
	[WebServiceBinding(Name = "NtosServiceSoap", Namespace = "http://tempuri.org/")]
	public class NtosService : SoapHttpClientProtocol
	{
		public NtosService()
		{
			// NTOS_SERVICE_URL, when set, redirects every call, for example to a local test
			// service; otherwise the public revenue service address is used. The value is read
			// once per proxy instance, so set it before creating one.
			this.Url = Environment.GetEnvironmentVariable("NTOS_SERVICE_URL") ?? "https://www.revenue.mof.ge/ntosservice/ntosservice.asmx";
		}

		[SoapDocumentMethod]
		public bool acsept_invoice_request_status(int user_id, int id, int status, string su, string sp)
		{
			// The name string must equal the method's own name, because Invoke finds the
			// operation's SOAP description by it. The cast unboxes the reply and throws
			// InvalidCastException if the reply holds another type.
			return (bool)this.Invoke("acsept_invoice_request_status", new object[] {user_id, id, status, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool acsept_invoice_status(int user_id, int inv_id, int status, string su, string sp)
		{
			return (bool)this.Invoke("acsept_invoice_status", new object[] {user_id, inv_id, status, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool add_inv_to_decl(int user_id, int seq_num, int inv_id, string su, string sp)
		{
			return (bool)this.Invoke("add_inv_to_decl", new object[] {user_id, seq_num, inv_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool change_invoice_status(int user_id, int inv_id, int status, string su, string sp)
		{
			return (bool)this.Invoke("change_invoice_status", new object[] {user_id, inv_id, status, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool chek(string su, string sp, ref int user_id, out int s_user_id)
		{
			// user_id is both sent and returned: the request carries its current value, and
			// results[1] replaces it. results[2] is s_user_id, which is only returned.
			object[] results = this.Invoke("chek", new object[] {su, sp, user_id});
			user_id = (int)results[1];
			s_user_id = (int)results[2];
			return (bool)results[0];
		}

		[SoapDocumentMethod]
		public bool create_ser_user(string user_name, string user_password, string ip, string notes, string su, string sp)
		{
			return (bool)this.Invoke("create_ser_user", new object[] {user_name, user_password, ip, notes, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool del_invoice_request(int user_id, int id, int bayer_un_id, string su, string sp)
		{
			return (bool)this.Invoke("del_invoice_request", new object[] {user_id, id, bayer_un_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool delete_invoice_desc(int user_id, int id, int inv_id, string su, string sp)
		{
			return (bool)this.Invoke("delete_invoice_desc", new object[] {user_id, id, inv_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool delete_ntos_invoices_inv_nos(int user_id, int id, int inv_id, string su, string sp)
		{
			return (bool)this.Invoke("delete_ntos_invoices_inv_nos", new object[] {user_id, id, inv_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_akciz(string s_text, int user_id, string su, string sp)
		{
			// s_text goes first, before user_id, in the operation's own parameter order.
			return (DataTable)this.Invoke("get_akciz", new object[] {s_text, user_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_buyer_invoices(int user_id, int un_id, DateTime s_dt, DateTime e_dt, DateTime op_s_dt, DateTime op_e_dt, string f_series, string f_number, string overhead_no, string sa_ident_no, string su, string sp)
		{
			// Twelve request values are sent in the order of the parameters. get_seller_invoices
			// sends the same list, so the two calls differ only in the operation name.
			return (DataTable)this.Invoke("get_buyer_invoices", new object[] {user_id, un_id, s_dt, e_dt, op_s_dt, op_e_dt, f_series, f_number, overhead_no, sa_ident_no, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_buyer_invoices_r(int user_id, int un_id, int status, string su, string sp)
		{
			return (DataTable)this.Invoke("get_buyer_invoices_r", new object[] {user_id, un_id, status, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool get_invoice(int user_id, int invois_id, string su, string sp, out string f_series, out int f_number, out DateTime operation_dt, out DateTime reg_dt, out int seller_un_id, out int buyer_un_id, out string overhead_no, out DateTime overhead_dt, out int status, out string seq_num_s, out string seq_num_b, out int k_id, out int r_un_id, out int k_type, out int b_s_user_id, out int dec_status)
		{
			// Only the four inputs are sent. The reply carries seventeen values: the return flag
			// at 0 and the sixteen out values at 1 to 16 in declared order. Inserting or moving an
			// out parameter means renumbering every index below.
			object[] results = this.Invoke("get_invoice", new object[] {user_id, invois_id, su, sp});
			f_series = (string)results[1];
			f_number = (int)results[2];
			operation_dt = (DateTime)results[3];
			reg_dt = (DateTime)results[4];
			seller_un_id = (int)results[5];
			buyer_un_id = (int)results[6];
			overhead_no = (string)results[7];
			overhead_dt = (DateTime)results[8];
			status = (int)results[9];
			seq_num_s = (string)results[10];
			seq_num_b = (string)results[11];
			k_id = (int)results[12];
			r_un_id = (int)results[13];
			k_type = (int)results[14];
			b_s_user_id = (int)results[15];
			dec_status = (int)results[16];
			return (bool)results[0];
		}

		[SoapDocumentMethod]
		public DataTable get_invoice_d(int user_id, int un_id, string goods, int count, string su, string sp)
		{
			return (DataTable)this.Invoke("get_invoice_d", new object[] {user_id, un_id, goods, count, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_invoice_desc(int user_id, int invois_id, string su, string sp)
		{
			return (DataTable)this.Invoke("get_invoice_desc", new object[] {user_id, invois_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_invoice_numbers(int user_id, int un_id, string f_number, int count, string su, string sp)
		{
			return (DataTable)this.Invoke("get_invoice_numbers", new object[] {user_id, un_id, f_number, count, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool get_invoice_request(int user_id, int id, string su, string sp, out int bayer_un_id, out int seller_un_id, out string overhead_no, out DateTime dt, out string notes)
		{
			// The five out values follow the flag at indices 1 to 5, in parameter order.
			object[] results = this.Invoke("get_invoice_request", new object[] {user_id, id, su, sp});
			bayer_un_id = (int)results[1];
			seller_un_id = (int)results[2];
			overhead_no = (string)results[3];
			dt = (DateTime)results[4];
			notes = (string)results[5];
			return (bool)results[0];
		}

		[SoapDocumentMethod]
		public DataTable get_invoice_requests(int user_id, int un_id, string su, string sp)
		{
			return (DataTable)this.Invoke("get_invoice_requests", new object[] {user_id, un_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_invoice_tins(int user_id, int un_id, string tin, int count, string su, string sp)
		{
			return (DataTable)this.Invoke("get_invoice_tins", new object[] {user_id, un_id, tin, count, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool get_makoreqtirebeli(int user_id, int inv_id, string su, string sp, out int k_id)
		{
			object[] results = this.Invoke("get_makoreqtirebeli", new object[] {user_id, inv_id, su, sp});
			k_id = (int)results[1];
			return (bool)results[0];
		}

		[SoapDocumentMethod]
		public DataTable get_ntos_invoices_inv_nos(int user_id, int invois_id, string su, string sp)
		{
			return (DataTable)this.Invoke("get_ntos_invoices_inv_nos", new object[] {user_id, invois_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public string get_org_name_from_un_id(int user_id, int un_id, string su, string sp)
		{
			return (string)this.Invoke("get_org_name_from_un_id", new object[] {user_id, un_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_requested_invoices(int user_id, int un_id, string su, string sp)
		{
			return (DataTable)this.Invoke("get_requested_invoices", new object[] {user_id, un_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_seller_invoices(int user_id, int un_id, DateTime s_dt, DateTime e_dt, DateTime op_s_dt, DateTime op_e_dt, string f_series, string f_number, string overhead_no, string sa_ident_no, string su, string sp)
		{
			return (DataTable)this.Invoke("get_seller_invoices", new object[] {user_id, un_id, s_dt, e_dt, op_s_dt, op_e_dt, f_series, f_number, overhead_no, sa_ident_no, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_seller_invoices_r(int user_id, int un_id, int status, string su, string sp)
		{
			return (DataTable)this.Invoke("get_seller_invoices_r", new object[] {user_id, un_id, status, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_seq_nums(string period, int user_id, string su, string sp)
		{
			// The tests pass period as year and month digits, as in 202103.
			return (DataTable)this.Invoke("get_seq_nums", new object[] {period, user_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_ser_users_notes(string su)
		{
			return (DataTable)this.Invoke("get_ser_users_notes", new object[] {su})[0];
		}

		[SoapDocumentMethod]
		public DataTable get_ser_users(string user_name, string user_password, out int user_id)
		{
			// The table is the return value, so it sits at index 0, and user_id follows at index
			// 1.
			object[] results = this.Invoke("get_ser_users", new object[] {user_name, user_password});
			user_id = (int)results[1];
			return (DataTable)results[0];
		}

		[SoapDocumentMethod]
		public string get_tin_from_un_id(int user_id, int un_id, string su, string sp, out string name)
		{
			// Both results are strings: the taxpayer code is the return value and the name is the
			// out value. A null in either passes through the string cast as null.
			object[] results = this.Invoke("get_tin_from_un_id", new object[] {user_id, un_id, su, sp});
			name = (string)results[1];
			return (string)results[0];
		}

		[SoapDocumentMethod]
		public int get_un_id_from_tin(int user_id, string tin, string su, string sp, out string name)
		{
			// Unboxing to int throws NullReferenceException if the reply leaves the return value
			// null; the string name may be null.
			object[] results = this.Invoke("get_un_id_from_tin", new object[] {user_id, tin, su, sp});
			name = (string)results[1];
			return (int)results[0];
		}

		[SoapDocumentMethod]
		public int get_un_id_from_user_id(int user_id, string su, string sp)
		{
			return (int)this.Invoke("get_un_id_from_user_id", new object[] {user_id, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool k_invoice(int user_id, int inv_id, int k_type, string su, string sp, out int k_id)
		{
			// k_id comes back at index 1, after the success flag.
			object[] results = this.Invoke("k_invoice", new object[] {user_id, inv_id, k_type, su, sp});
			k_id = (int)results[1];
			return (bool)results[0];
		}

		[SoapDocumentMethod]
		public bool ref_invoice_status(int user_id, int inv_id, string ref_text, string su, string sp)
		{
			return (bool)this.Invoke("ref_invoice_status", new object[] {user_id, inv_id, ref_text, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool save_invoice(int user_id, ref int inv_id, DateTime operation_date, int seller_un_id, int buyer_un_id, string overhead_no, DateTime overhead_dt, int b_s_user_id, string su, string sp)
		{
			// inv_id is ref: the caller's id goes out (0 in the tests when making a new invoice),
			// and the id the service returns replaces it.
			object[] results = this.Invoke("save_invoice", new object[] {user_id, inv_id, operation_date, seller_un_id, buyer_un_id, overhead_no, overhead_dt, b_s_user_id, su, sp});
			inv_id = (int)results[1];
			return (bool)results[0];
		}

		[SoapDocumentMethod]
		public bool save_invoice_desc(int user_id, ref int id, string su, string sp, int inv_id, string goods, string g_unit, decimal g_number, decimal full_amount, decimal drg_amount, decimal aqcizi_amount, int akciz_id)
		{
			// id goes out second, and its returned value is results[1], the only ref or out value
			// here.
			object[] results = this.Invoke("save_invoice_desc", new object[] {user_id, id, su, sp, inv_id, goods, g_unit, g_number, full_amount, drg_amount, aqcizi_amount, akciz_id});
			id = (int)results[1];
			return (bool)results[0];
		}

		[SoapDocumentMethod]
		public bool save_invoice_request(int user_id, int id, int bayer_un_id, int seller_un_id, string overhead_no, DateTime dt, string notes, string su, string sp)
		{
			// Unlike save_invoice, id is passed by value, so an id the service assigns is not
			// returned. The tests find it by listing requests instead.
			return (bool)this.Invoke("save_invoice_request", new object[] {user_id, id, bayer_un_id, seller_un_id, overhead_no, dt, notes, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool save_ntos_invoices_inv_nos(int user_id, int invois_id, string overhead_no, DateTime overhead_dt, string su, string sp)
		{
			return (bool)this.Invoke("save_ntos_invoices_inv_nos", new object[] {user_id, invois_id, overhead_no, overhead_dt, su, sp})[0];
		}

		[SoapDocumentMethod]
		public bool update_ser_user(string user_name, string user_password, string ip, string notes, string su, string sp)
		{
			return (bool)this.Invoke("update_ser_user", new object[] {user_name, user_password, ip, notes, su, sp})[0];
		}

		[SoapDocumentMethod]
		public string what_is_my_ip()
		{
			// Sends an empty parameter array; the reply's only value is the address string.
			return (string)this.Invoke("what_is_my_ip", new object[0])[0];
		}
	}
}
