// Stand-in for the revenue service's NtosService SOAP web service: its calls over DataTables in memory.
using System.Data;
using System.ServiceModel;
using SoapCore;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddHttpContextAccessor();
builder.Services.AddSingleton<NtosService>();
WebApplication app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<NtosService>("/ntosservice/ntosservice.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();

[ServiceContract(Namespace = "http://tempuri.org/")]
public class NtosService
{
	const string Seller = "seller_un_id", Buyer = "buyer_un_id";
	IHttpContextAccessor http;
	DataTable payers = Table("payers", "un_id,tin,name");
	DataTable users = Table("users", "user_id,user_name,user_password,un_id");
	DataTable serUsers = Table("ser_users", "id,user_id,user_name,user_password,ip,notes");
	DataTable akciz = Table("akciz", "id,title");
	DataTable invoices = Table("invoices", "id,f_series,f_number:Int32,operation_dt:DateTime,reg_dt:DateTime,seller_un_id,buyer_un_id,overhead_no,overhead_dt:DateTime,status:Int32,seq_num_s,seq_num_b,k_id,k_type:Int32,b_s_user_id,ref_text");
	DataTable desc = Table("invoice_desc", "id,inv_id,goods,g_unit,g_number:Decimal,full_amount:Decimal,drg_amount:Decimal,aqcizi_amount:Decimal,akciz_id");
	DataTable requests = Table("invoice_requests", "id,buyer_un_id,seller_un_id,overhead_no,dt:DateTime,notes,status:Int32");
	DataTable nos = Table("inv_nos", "id,inv_id,overhead_no,overhead_dt:DateTime");

	public NtosService(IHttpContextAccessor http)
	{
		this.http = http;
		string[] names = { "alpha", "beta", "gamma", "Beer", "Wine", "Cigarettes" };
		for (int i = 1; i <= 3; i++)
		{
			payers.Rows.Add(i, "20000000" + i, names[i - 1].ToUpper() + " LLC");
			users.Rows.Add(10 + i, names[i - 1], names[i - 1] + i, i);
			akciz.Rows.Add(null, names[i + 2]);
		}
	}

	static DataTable Table(string name, string columns)
	{
		DataTable table = new DataTable(name);
		foreach (string column in columns.Split(','))
		{
			string[] parts = column.Split(':');
			DataColumn c = table.Columns.Add(parts[0], parts[0].EndsWith("id") ? typeof(int) : Type.GetType("System." + (parts.Length > 1 ? parts[1] : "String")));
			c.AutoIncrement = c.ColumnName == "id";
			c.AutoIncrementSeed = 1;
		}
		return table;
	}

	static DataRow Find(DataTable table, string column, object value, string column2 = null, object value2 = null) =>
		table.Rows.Cast<DataRow>().FirstOrDefault(r => r[column].Equals(value) && (column2 == null || r[column2].Equals(value2)));

	static bool Set(DataRow r, string columns, params object[] values)
	{
		string[] names = columns.Split(',');
		for (int i = 0; r != null && i < names.Length; i++)
		{
			r[names[i]] = values[i] ?? DBNull.Value;
		}
		return r != null;
	}

	static T Val<T>(DataRow r, string column) => r == null || r.IsNull(column) ? default : (T)r[column];

	static DataTable Copy(DataTable table, string filter) => new DataView(table) { RowFilter = filter }.ToTable();

	static DataTable Values(string column, IEnumerable<string> values, string text, int count)
	{
		DataTable result = Table(column, column);
		values.Where(v => v != "" && v.StartsWith(text)).Distinct().Take(count).ToList().ForEach(v => result.Rows.Add(v));
		return result;
	}

	static DataRow Account(DataTable table, string user_name, string user_password) => Find(table, "user_name", user_name, "user_password", user_password);

	int UnId(int user_id, string su, string sp)
	{
		DataRow s = Account(serUsers, su, sp);
		return s == null || !s["user_id"].Equals(user_id) ? -1 : (int)Find(users, "user_id", user_id)["un_id"];
	}

	DataRow Get(DataTable table, int id, int user_id, string su, string sp, string role)
	{
		int un = UnId(user_id, su, sp);
		DataRow r = Find(table, "id", id);
		return r != null && (r[role ?? Seller].Equals(un) || role == null && r[Buyer].Equals(un)) ? r : null;
	}

	DataTable Of(DataTable table, string filter, int user_id, int un_id, string su, string sp) =>
		Copy(table, UnId(user_id, su, sp) == un_id ? filter : "false");

	DataRow[] Mine(int user_id, int un_id, string su, string sp) =>
		Of(invoices, string.Format("seller_un_id = {0} OR buyer_un_id = {0}", un_id), user_id, un_id, su, sp).Select();

	DataRow Payer(int user_id, string su, string sp, string column, object value) => UnId(user_id, su, sp) == -1 ? null : Find(payers, column, value);

	string Tin(object un_id) => Convert.ToString(Find(payers, "un_id", un_id)?["tin"]);

	DataTable Invoices(string role, string partner, int user_id, int un_id, DateTime s_dt, DateTime e_dt, DateTime op_s_dt, DateTime op_e_dt, string su, string sp, params string[] filters)
	{
		DataTable result = Of(invoices, string.Format("{0} = {1} AND reg_dt >= #{2:s}# AND reg_dt <= #{3:s}# AND operation_dt >= #{4:s}# AND operation_dt <= #{5:s}#", role, un_id, s_dt, e_dt, op_s_dt, op_e_dt), user_id, un_id, su, sp);
		foreach (DataRow r in result.Select())
		{
			if (new[] { r["f_series"], r["f_number"], r["overhead_no"], Tin(r[partner]) }.Where((v, i) => !v.ToString().StartsWith(filters[i])).Any())
			{
				result.Rows.Remove(r);
			}
		}
		return result;
	}

	DataTable Lines(DataTable table, int inv_id, int user_id, string su, string sp) =>
		Copy(table, Get(invoices, inv_id, user_id, su, sp, null) == null ? "false" : "inv_id = " + inv_id);

	bool Remove(DataTable table, int user_id, int id, int inv_id, string su, string sp)
	{
		DataRow r = Get(invoices, inv_id, user_id, su, sp, Seller) == null ? null : Find(table, "id", id, "inv_id", inv_id);
		r?.Delete();
		return r != null;
	}

	[OperationContract]
	public string what_is_my_ip() => http.HttpContext.Connection.RemoteIpAddress.ToString();

	[OperationContract]
	public DataTable get_ser_users(string user_name, string user_password, out int user_id)
	{
		DataRow a = Account(users, user_name, user_password);
		user_id = a == null ? -1 : (int)a["user_id"];
		return Copy(serUsers, "user_id = " + user_id);
	}

	[OperationContract]
	public bool create_ser_user(string user_name, string user_password, string ip, string notes, string su, string sp)
	{
		DataRow a = Account(users, user_name, user_password);
		return a != null && Find(serUsers, "user_name", su) == null && Set(serUsers.Rows.Add(), "user_id,user_name,user_password,ip,notes", a["user_id"], su, sp, ip, notes);
	}

	[OperationContract]
	public bool update_ser_user(string user_name, string user_password, string ip, string notes, string su, string sp)
	{
		DataRow a = Account(users, user_name, user_password);
		return Set(a == null ? null : Find(serUsers, "user_name", su, "user_id", a["user_id"]), "user_password,ip,notes", sp, ip, notes);
	}

	[OperationContract]
	public bool chek(string su, string sp, ref int user_id, out int s_user_id)
	{
		DataRow s = Account(serUsers, su, sp);
		user_id = s == null ? -1 : (int)s["user_id"];
		s_user_id = s == null ? -1 : (int)s["id"];
		return s != null;
	}

	[OperationContract]
	public DataTable get_ser_users_notes(string su)
	{
		DataRow s = Find(serUsers, "user_name", su);
		return Copy(serUsers, s == null ? "false" : "id = " + s["id"]);
	}

	[OperationContract]
	public int get_un_id_from_tin(int user_id, string tin, string su, string sp, out string name)
	{
		DataRow p = Payer(user_id, su, sp, "tin", tin);
		name = Convert.ToString(p?["name"]);
		return p == null ? -1 : (int)p["un_id"];
	}

	[OperationContract]
	public string get_tin_from_un_id(int user_id, int un_id, string su, string sp, out string name)
	{
		DataRow p = Payer(user_id, su, sp, "un_id", un_id);
		name = Convert.ToString(p?["name"]);
		return Convert.ToString(p?["tin"]);
	}

	[OperationContract]
	public string get_org_name_from_un_id(int user_id, int un_id, string su, string sp) =>
		Convert.ToString(Payer(user_id, su, sp, "un_id", un_id)?["name"]);

	[OperationContract]
	public int get_un_id_from_user_id(int user_id, string su, string sp) => UnId(user_id, su, sp);

	[OperationContract]
	public bool save_invoice(int user_id, ref int inv_id, DateTime operation_date, int seller_un_id, int buyer_un_id, string overhead_no, DateTime overhead_dt, int b_s_user_id, string su, string sp)
	{
		DataRow r = UnId(user_id, su, sp) != seller_un_id ? null : inv_id == 0 ? invoices.Rows.Add() : Get(invoices, inv_id, user_id, su, sp, Seller);
		if (r != null && inv_id == 0)
		{
			Set(r, "f_series,f_number,reg_dt,status", "EA", r["id"], DateTime.Now, 0);
			inv_id = (int)r["id"];
		}
		return Set(r, "operation_dt,seller_un_id,buyer_un_id,overhead_no,overhead_dt,b_s_user_id", operation_date, seller_un_id, buyer_un_id, overhead_no, overhead_dt, b_s_user_id);
	}

	[OperationContract]
	public bool get_invoice(int user_id, int invois_id, string su, string sp, out string f_series, out int f_number, out DateTime operation_dt, out DateTime reg_dt, out int seller_un_id, out int buyer_un_id, out string overhead_no, out DateTime overhead_dt, out int status, out string seq_num_s, out string seq_num_b, out int k_id, out int r_un_id, out int k_type, out int b_s_user_id, out int dec_status)
	{
		DataRow r = Get(invoices, invois_id, user_id, su, sp, null);
		f_series = Val<string>(r, "f_series");
		f_number = Val<int>(r, "f_number");
		operation_dt = Val<DateTime>(r, "operation_dt");
		reg_dt = Val<DateTime>(r, "reg_dt");
		seller_un_id = Val<int>(r, Seller);
		buyer_un_id = Val<int>(r, Buyer);
		overhead_no = Val<string>(r, "overhead_no");
		overhead_dt = Val<DateTime>(r, "overhead_dt");
		status = Val<int>(r, "status");
		seq_num_s = Val<string>(r, "seq_num_s");
		seq_num_b = Val<string>(r, "seq_num_b");
		k_id = Val<int>(r, "k_id");
		r_un_id = dec_status = 0;
		k_type = Val<int>(r, "k_type");
		b_s_user_id = Val<int>(r, "b_s_user_id");
		return r != null;
	}

	[OperationContract]
	public bool save_invoice_desc(int user_id, ref int id, string su, string sp, int inv_id, string goods, string g_unit, decimal g_number, decimal full_amount, decimal drg_amount, decimal aqcizi_amount, int akciz_id)
	{
		DataRow r = Get(invoices, inv_id, user_id, su, sp, Seller) == null ? null : id == 0 ? desc.Rows.Add() : Find(desc, "id", id, "inv_id", inv_id);
		id = r == null ? id : (int)r["id"];
		return Set(r, "inv_id,goods,g_unit,g_number,full_amount,drg_amount,aqcizi_amount,akciz_id", inv_id, goods, g_unit, g_number, full_amount, drg_amount, aqcizi_amount, akciz_id);
	}

	[OperationContract]
	public DataTable get_invoice_desc(int user_id, int invois_id, string su, string sp) => Lines(desc, invois_id, user_id, su, sp);

	[OperationContract]
	public bool delete_invoice_desc(int user_id, int id, int inv_id, string su, string sp) => Remove(desc, user_id, id, inv_id, su, sp);

	[OperationContract]
	public bool change_invoice_status(int user_id, int inv_id, int status, string su, string sp) =>
		Set(Get(invoices, inv_id, user_id, su, sp, Seller), "status", status);

	[OperationContract]
	public bool acsept_invoice_status(int user_id, int inv_id, int status, string su, string sp) =>
		Set(Get(invoices, inv_id, user_id, su, sp, Buyer), "status", status);

	[OperationContract]
	public bool ref_invoice_status(int user_id, int inv_id, string ref_text, string su, string sp) =>
		Set(Get(invoices, inv_id, user_id, su, sp, Buyer), "status,ref_text", 3, ref_text);

	[OperationContract]
	public bool k_invoice(int user_id, int inv_id, int k_type, string su, string sp, out int k_id)
	{
		DataRow r = Get(invoices, inv_id, user_id, su, sp, Seller);
		DataRow k = r == null ? null : invoices.Rows.Add(r.ItemArray.Skip(1).Prepend(null).ToArray());
		k_id = k == null ? -1 : (int)k["id"];
		return Set(k, "f_number,reg_dt,status,seq_num_s,seq_num_b,ref_text,k_id,k_type", k_id, DateTime.Now, 0, null, null, null, inv_id, k_type);
	}

	[OperationContract]
	public bool get_makoreqtirebeli(int user_id, int inv_id, string su, string sp, out int k_id)
	{
		DataRow k = Get(invoices, inv_id, user_id, su, sp, null) == null ? null : Find(invoices, "k_id", inv_id);
		k_id = k == null ? -1 : (int)k["id"];
		return k != null;
	}

	[OperationContract]
	public DataTable get_seller_invoices(int user_id, int un_id, DateTime s_dt, DateTime e_dt, DateTime op_s_dt, DateTime op_e_dt, string f_series, string f_number, string overhead_no, string sa_ident_no, string su, string sp) =>
		Invoices(Seller, Buyer, user_id, un_id, s_dt, e_dt, op_s_dt, op_e_dt, su, sp, f_series, f_number, overhead_no, sa_ident_no);

	[OperationContract]
	public DataTable get_buyer_invoices(int user_id, int un_id, DateTime s_dt, DateTime e_dt, DateTime op_s_dt, DateTime op_e_dt, string f_series, string f_number, string overhead_no, string sa_ident_no, string su, string sp) =>
		Invoices(Buyer, Seller, user_id, un_id, s_dt, e_dt, op_s_dt, op_e_dt, su, sp, f_series, f_number, overhead_no, sa_ident_no);

	[OperationContract]
	public DataTable get_seller_invoices_r(int user_id, int un_id, int status, string su, string sp) =>
		Of(invoices, Seller + " = " + un_id + " AND status = " + status, user_id, un_id, su, sp);

	[OperationContract]
	public DataTable get_buyer_invoices_r(int user_id, int un_id, int status, string su, string sp) =>
		Of(invoices, Buyer + " = " + un_id + " AND status = " + status, user_id, un_id, su, sp);

	[OperationContract]
	public DataTable get_invoice_numbers(int user_id, int un_id, string f_number, int count, string su, string sp) =>
		Values("f_number", Mine(user_id, un_id, su, sp).Select(r => r["f_number"].ToString()), f_number, count);

	[OperationContract]
	public DataTable get_invoice_tins(int user_id, int un_id, string tin, int count, string su, string sp) =>
		Values("tin", Mine(user_id, un_id, su, sp).Select(r => Tin(r[r[Seller].Equals(un_id) ? Buyer : Seller])), tin, count);

	[OperationContract]
	public DataTable get_invoice_d(int user_id, int un_id, string goods, int count, string su, string sp) =>
		Values("goods", Mine(user_id, un_id, su, sp).SelectMany(r => desc.Select("inv_id = " + r["id"])).Select(r => r["goods"].ToString()), goods, count);

	[OperationContract]
	public bool add_inv_to_decl(int user_id, int seq_num, int inv_id, string su, string sp)
	{
		DataRow r = Get(invoices, inv_id, user_id, su, sp, null);
		return Set(r, r?[Seller].Equals(UnId(user_id, su, sp)) == true ? "seq_num_s" : "seq_num_b", seq_num.ToString());
	}

	[OperationContract]
	public DataTable get_seq_nums(string period, int user_id, string su, string sp)
	{
		int un = UnId(user_id, su, sp);
		return Values("seq_num", Mine(user_id, un, su, sp).Where(r => ((DateTime)r["operation_dt"]).ToString("yyyyMM") == period).Select(r => r[r[Seller].Equals(un) ? "seq_num_s" : "seq_num_b"].ToString()), "", int.MaxValue);
	}

	[OperationContract]
	public DataTable get_akciz(string s_text, int user_id, string su, string sp)
	{
		DataTable result = Copy(akciz, UnId(user_id, su, sp) == -1 ? "false" : "");
		foreach (DataRow r in result.Select().Where(r => !r["title"].ToString().Contains(s_text)))
		{
			result.Rows.Remove(r);
		}
		return result;
	}

	[OperationContract]
	public bool save_invoice_request(int user_id, int id, int bayer_un_id, int seller_un_id, string overhead_no, DateTime dt, string notes, string su, string sp)
	{
		DataRow r = UnId(user_id, su, sp) != bayer_un_id ? null : id == 0 ? requests.Rows.Add() : Get(requests, id, user_id, su, sp, Buyer);
		return Set(r, "buyer_un_id,seller_un_id,overhead_no,dt,notes", bayer_un_id, seller_un_id, overhead_no, dt, notes);
	}

	[OperationContract]
	public bool get_invoice_request(int user_id, int id, string su, string sp, out int bayer_un_id, out int seller_un_id, out string overhead_no, out DateTime dt, out string notes)
	{
		DataRow r = Get(requests, id, user_id, su, sp, null);
		bayer_un_id = Val<int>(r, Buyer);
		seller_un_id = Val<int>(r, Seller);
		overhead_no = Val<string>(r, "overhead_no");
		dt = Val<DateTime>(r, "dt");
		notes = Val<string>(r, "notes");
		return r != null;
	}

	[OperationContract]
	public DataTable get_invoice_requests(int user_id, int un_id, string su, string sp) => Of(requests, Seller + " = " + un_id, user_id, un_id, su, sp);

	[OperationContract]
	public DataTable get_requested_invoices(int user_id, int un_id, string su, string sp) => Of(requests, Buyer + " = " + un_id, user_id, un_id, su, sp);

	[OperationContract]
	public bool acsept_invoice_request_status(int user_id, int id, int status, string su, string sp) =>
		Set(Get(requests, id, user_id, su, sp, Seller), "status", status);

	[OperationContract]
	public bool del_invoice_request(int user_id, int id, int bayer_un_id, string su, string sp)
	{
		DataRow r = UnId(user_id, su, sp) != bayer_un_id ? null : Get(requests, id, user_id, su, sp, Buyer);
		r?.Delete();
		return r != null;
	}

	[OperationContract]
	public bool save_ntos_invoices_inv_nos(int user_id, int invois_id, string overhead_no, DateTime overhead_dt, string su, string sp) =>
		Get(invoices, invois_id, user_id, su, sp, Seller) != null && Set(nos.Rows.Add(), "inv_id,overhead_no,overhead_dt", invois_id, overhead_no, overhead_dt);

	[OperationContract]
	public DataTable get_ntos_invoices_inv_nos(int user_id, int invois_id, string su, string sp) => Lines(nos, invois_id, user_id, su, sp);

	[OperationContract]
	public bool delete_ntos_invoices_inv_nos(int user_id, int id, int inv_id, string su, string sp) => Remove(nos, user_id, id, inv_id, su, sp);
}
