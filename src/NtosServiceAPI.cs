/*
 * Wraps calls on an NtosService object for callers that pass their arguments as a positional
 * System.Array and want tables back as a two-dimensional object array. Init creates the service
 * object, and every other wrapper takes that object as its first argument. Each wrapper unboxes
 * elements of paParams by index with explicit casts and forwards them to the service method of the
 * same name. Wrappers whose service call returns a DataTable pass it through CreateArray1C and
 * hand the result back through the ref resArray parameter; the rest return the service's bool, int
 * or string result and its out values directly. The class keeps no state, so once a service object
 * exists the wrappers can be called in any order.
 */
using System;
using System.Data;

namespace NtosAddin
{
	
	/// <summary>
	/// Has no fields; every instance method depends only on its arguments, so one instance can be
	/// used with any number of service objects.
	/// </summary>
	internal class NtosServiceAPI
	{
		/// <summary>
		/// Static, unlike the wrappers, so a service object can be made before any NtosServiceAPI
		/// instance exists; each call builds a new one.
		/// </summary>
		public static ge.mof.revenue.www.NtosService Init()
		{   
			// იქმნება დებული სერვისის ინიციალიზაცია
			return new ge.mof.revenue.www.NtosService();
		}
		// სისტემის მომხმარებლის შემოწმება
		public int GetSerUsers(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			// Filled by the service's out parameter and used as the method's return value, while
			// the table goes back to the caller through resArray.
			int serUserId;
			// The String casts on elements 0 and 1 let a null element through as null, but a
			// non-string element throws InvalidCastException before the service is called.
			DataTable table;			
			// paParams-ად გადმოეცემა ლოგინი და პაროლი
			table = myNtosService.get_ser_users((String)paParams.GetValue(0),(String)paParams.GetValue(1), out serUserId);
			// ვამზადებთ masive to return
			resArray = CreateArray1C(table);
			return serUserId;
		}
		public bool acsept_invoice_request_status(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			// Elements 0 to 2 must be boxed Int32 values. The unboxing cast throws
			// InvalidCastException for a boxed long, short or double, and NullReferenceException
			// for null, whereas the String casts on elements 3 and 4 accept null. The same
			// five-element layout is used by acsept_invoice_status, add_inv_to_decl,
			// change_invoice_status, del_invoice_request, delete_invoice_desc and
			// delete_ntos_invoices_inv_nos.
			return myNtosService.acsept_invoice_request_status((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1), (Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
		}
		public bool acsept_invoice_status(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			// Same argument layout as acsept_invoice_request_status; only the service method
			// differs.
			return myNtosService.acsept_invoice_status((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1), (Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
		}
		// faqturis deklaraciaSi dameateba
		public bool add_inv_to_decl(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			return myNtosService.add_inv_to_decl((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1), (Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
		}
		// faqturis statusis Secvla
		public bool change_invoice_status(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			return myNtosService.change_invoice_status((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1), (Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
		}
		/// <summary>
		/// user_id is ref, but its incoming value is overwritten at once with element 2 of
		/// paParams, so the value the caller passes in is never read. After the call it holds
		/// whatever the service left in it, and serUserId comes straight from the service's out
		/// parameter.
		/// </summary>
		public bool chek(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref int user_id, out int serUserId)
		{
			
			user_id =(Int32)paParams.GetValue(2);
            return myNtosService.chek((String)paParams.GetValue(0), (String)paParams.GetValue(1), ref user_id, out serUserId);
		}
		public bool create_ser_user(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			// Elements are not passed in array order. The service's third argument is element 3
			// and its fourth is element 2, so a caller building paParams has to place those two
			// values accordingly; elements 0, 1, 4 and 5 go through in place. update_ser_user uses
			// the same mapping.
			return myNtosService.create_ser_user((String)paParams.GetValue(0),(String)paParams.GetValue(1),(String)paParams.GetValue(3), (String)paParams.GetValue(2), (String)paParams.GetValue(4),(String)paParams.GetValue(5));
		}
		public bool del_invoice_request(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			return myNtosService.del_invoice_request((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1), (Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
		}
		// faqturis Rereqvizitis jaWvis washla
		public bool delete_invoice_desc(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			return myNtosService.delete_invoice_desc((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1), (Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
		}
		public bool delete_ntos_invoices_inv_nos(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			return myNtosService.delete_ntos_invoices_inv_nos((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1), (Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
		}

		/// <summary>
		/// Unlike most wrappers, element 0 here is a String and element 1 an Int32. The table the
		/// service returns becomes resArray through CreateArray1C, and the method itself returns
		/// nothing.
		/// </summary>
		public void get_akciz(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;              
			result = myNtosService.get_akciz((String)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3));    

			resArray = CreateArray1C(result);


		}
		public void get_buyer_invoices(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;
			// Reads twelve elements: two Int32 values, four DateTime values at indices 2 to 5 and
			// six strings at 6 to 11. A DateTime element must be a boxed DateTime, because the
			// unboxing cast does no conversion from strings. get_seller_invoices reads the
			// identical layout.
			result = myNtosService.get_buyer_invoices((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),
				(System.DateTime)paParams.GetValue(2),(System.DateTime)paParams.GetValue(3),
				(System.DateTime)paParams.GetValue(4),(System.DateTime)paParams.GetValue(5),(String)paParams.GetValue(6),
				(String)paParams.GetValue(7),(String)paParams.GetValue(8),(String)paParams.GetValue(9),(String)paParams.GetValue(10),
				(String)paParams.GetValue(11));
			// ვამზადებთ masive to return
			resArray = CreateArray1C(result);
		}

		public void get_buyer_invoices_r(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;
			// Same Int32, Int32, Int32, String, String layout as the status wrappers, but the
			// result is a table returned through resArray.
			result =  myNtosService.get_buyer_invoices_r((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),
				(Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
			

			// ვამზადებთ masive to return
			resArray = CreateArray1C(result);

		}

		public  bool get_invoice(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, out string f_series, out int f_number, out System.DateTime operation_dt, out System.DateTime reg_dt, out int seller_un_id, out int buyer_un_id, out string overhead_no, out System.DateTime overhead_dt, out int status, out string seq_num_s, out string seq_num_b, out int k_id, out int r_un_id, out int k_type, out int b_s_user_id,out int dec_status)
		{
			// Only four inputs are read: elements 0 and 1 as Int32, and 2 and 3 as String. Every
			// out parameter is passed straight to the service call, and the service's bool is
			// returned unchanged.
			return myNtosService.get_invoice((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3), out f_series, out f_number, out operation_dt, out reg_dt, out seller_un_id, out buyer_un_id, out overhead_no, out overhead_dt, out status, out seq_num_s, out seq_num_b, out k_id, out r_un_id,out k_type,out b_s_user_id,out dec_status);
		}

		// faqturis (sertifikatis) wvrilebis rekviziti
		public void get_invoice_d(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;
			// The layout is Int32, Int32, String, Int32, String, String; get_invoice_numbers and
			// get_invoice_tins read paParams the same way.
			result = myNtosService.get_invoice_d((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(Int32)paParams.GetValue(3),(String)paParams.GetValue(4),(String)paParams.GetValue(5));
			// ვამზადებთ masive to return
			resArray = CreateArray1C(result);

		}

		public void get_invoice_desc(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;                      
			// Reads four elements, two Int32 then two String. get_invoice_requests,
			// get_ntos_invoices_inv_nos, get_requested_invoices, get_invoice_request,
			// get_makoreqtirebeli, get_org_name_from_un_id and get_tin_from_un_id read the same
			// layout.
			result = myNtosService.get_invoice_desc((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3));
			resArray = CreateArray1C(result);
		}

		public void get_invoice_numbers(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;         
			result = myNtosService.get_invoice_numbers((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(Int32)paParams.GetValue(3),(String)paParams.GetValue(4),(String)paParams.GetValue(5));    
			// ვამზადებთ masive to return


			resArray = CreateArray1C(result);
		}

		public bool get_invoice_request(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, out int bayer_un_id, out int seller_un_id, out string overhead_no, out System.DateTime dt, out string notes)
		{
			// The five out values come directly from the service's out parameters; nothing is
			// converted here.
			return myNtosService.get_invoice_request((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3), out bayer_un_id, out seller_un_id, out overhead_no, out dt, out notes);
		}

		// miRebuli momTxovnebi
		public void get_invoice_requests(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;                             
			result = myNtosService.get_invoice_requests((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3));  
		
			resArray = CreateArray1C(result);
		}

		public void get_invoice_tins(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;
			result = myNtosService.get_invoice_tins((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(Int32)paParams.GetValue(3),(String)paParams.GetValue(4),(String)paParams.GetValue(5));
			resArray = CreateArray1C(result);
		}

		public bool get_makoreqtirebeli(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, out int k_id)
		{			
			// k_id is set only by the service's out parameter.
			return myNtosService.get_makoreqtirebeli((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3), out k_id);
		}

		public void get_ntos_invoices_inv_nos(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;
			result = myNtosService.get_ntos_invoices_inv_nos((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3));
			// ვამზადებთ masive to return
			resArray = CreateArray1C(result);
		}

		public string get_org_name_from_un_id(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			// Returns the service's string unchanged, with no table conversion.
			return myNtosService.get_org_name_from_un_id((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3));
		}

		// gamoqvs vinc ZeZebs Cemgan
		public void get_requested_invoices(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;           
			result = myNtosService.get_requested_invoices((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3));
			// ვამზადებთ masive to return          
			resArray = CreateArray1C(result);
		}

		public void get_seller_invoices(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;
			

			result = myNtosService.get_seller_invoices((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),
				(System.DateTime)paParams.GetValue(2),(System.DateTime)paParams.GetValue(3),
				(System.DateTime)paParams.GetValue(4),(System.DateTime)paParams.GetValue(5),
				(String)paParams.GetValue(6),(String)paParams.GetValue(7),(String)paParams.GetValue(8),
				(String)paParams.GetValue(9),(String)paParams.GetValue(10),(String)paParams.GetValue(11));
			// ვამზადებთ masive to return
			resArray = CreateArray1C(result);
		}

		public void get_seller_invoices_r(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;          
			result = myNtosService.get_seller_invoices_r((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4)); 
			// ვამზადებთ masive to return
			resArray = CreateArray1C(result);
		}

		public void get_seq_nums(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;
			// Element 0 is a String, then an Int32, then two strings, the same order as get_akciz.
			result = myNtosService.get_seq_nums((String)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3));
			// ვამზადებთ masive to return
			resArray = CreateArray1C(result);
		}

		public void get_ser_users_notes(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, ref System.Array resArray)
		{
			DataTable result;
			// Reads only element 0, as a String; any further elements are ignored.
			result = myNtosService.get_ser_users_notes((String)paParams.GetValue(0));
			resArray = CreateArray1C(result);
		}

		public string get_tin_from_un_id(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, out string name)
		{
			// Both the return value and name come from the service.
			return myNtosService.get_tin_from_un_id((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3), out name);
		}

		public int get_un_id_from_tin(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, out string name)
		{
			// Element 0 is an Int32 and elements 1 to 3 are strings, so the order differs from
			// get_tin_from_un_id, where the first two elements are Int32.
			return myNtosService.get_un_id_from_tin((Int32)paParams.GetValue(0),(String)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3), out name);   
		}

		public int get_un_id_from_user_id(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			// Reads three elements: one Int32, then two strings.
			return myNtosService.get_un_id_from_user_id((Int32)paParams.GetValue(0),(String)paParams.GetValue(1),(String)paParams.GetValue(2));
		}

		public bool k_invoice(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, out int k_id)
		{
			// Same five-element layout as the status wrappers, with k_id added from the service's
			// out parameter.
			return myNtosService.k_invoice((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(Int32)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4),out k_id);
		}

		public bool ref_invoice_status(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			return myNtosService.ref_invoice_status((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(String)paParams.GetValue(3),(String)paParams.GetValue(4));
		}

		public bool save_invoice(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, out int inv_id)
		{
			// inv_id is seeded from element 1 and passed by ref, so element 1 is the value the
			// service receives, and inv_id returns whatever the service leaves there. The
			// remaining elements are a DateTime at 2, Int32 at 3 and 4, a String at 5, a DateTime
			// at 6, an Int32 at 7 and strings at 8 and 9.
			inv_id =(Int32)paParams.GetValue(1);
			return myNtosService.save_invoice((Int32)paParams.GetValue(0),ref inv_id, (System.DateTime)paParams.GetValue(2),(Int32)paParams.GetValue(3),(Int32)paParams.GetValue(4),(String)paParams.GetValue(5),(DateTime)paParams.GetValue(6),(Int32)paParams.GetValue(7),(String)paParams.GetValue(8),(String)paParams.GetValue(9));
		}

		// faqturis mwvrili
		public bool save_invoice_desc(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams, out int id)
		{
			// As in save_invoice, id starts from element 1 and comes back as the service leaves
			// it. Elements 7 to 10 go through Convert.ToDecimal rather than a cast, so they may be
			// any convertible numeric type or a parsable string; for example, a boxed double 12.5
			// becomes 12.5m. A null becomes 0, and a non-numeric string throws FormatException.
			id =(Int32)paParams.GetValue(1);
			return myNtosService.save_invoice_desc((Int32)paParams.GetValue(0),ref id, (String)paParams.GetValue(2),(String)paParams.GetValue(3),(Int32)paParams.GetValue(4),(String)paParams.GetValue(5),(String)paParams.GetValue(6),Convert.ToDecimal(paParams.GetValue(7)),Convert.ToDecimal(paParams.GetValue(8)),Convert.ToDecimal(paParams.GetValue(9)),Convert.ToDecimal(paParams.GetValue(10)),(Int32)paParams.GetValue(11));
		}

		public bool save_invoice_request(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			// Reads four Int32 elements, a String at 4, a DateTime at 5 and strings at 6 to 8.
			return myNtosService.save_invoice_request((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(Int32)paParams.GetValue(2),(Int32)paParams.GetValue(3),(String)paParams.GetValue(4),(DateTime)paParams.GetValue(5),(String)paParams.GetValue(6),(String)paParams.GetValue(7),(String)paParams.GetValue(8));
		}

		public bool save_ntos_invoices_inv_nos(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{
			// The layout is Int32, Int32, String, DateTime, String, String.
			return myNtosService.save_ntos_invoices_inv_nos((Int32)paParams.GetValue(0),(Int32)paParams.GetValue(1),(String)paParams.GetValue(2),(DateTime)paParams.GetValue(3),(String)paParams.GetValue(4),(String)paParams.GetValue(5));
		}
	

		// სისტემის მომხმარებელის რედაქტირება
		public bool update_ser_user(NtosAddin.ge.mof.revenue.www.NtosService myNtosService, System.Array paParams)
		{			
			// As in create_ser_user, element 3 goes to the third service argument and element 2 to
			// the fourth.
			return myNtosService.update_ser_user((String)paParams.GetValue(0),(String)paParams.GetValue(1), (String)paParams.GetValue(3), (String)paParams.GetValue(2), (String)paParams.GetValue(4), (String)paParams.GetValue(5));
		}

		// IP address
		public string what_is_my_ip(NtosAddin.ge.mof.revenue.www.NtosService myNtosService)
		{
			// Takes no paParams and returns the service's string as is.
			return  myNtosService.what_is_my_ip();
		}


		/// <summary>
		/// Builds a two-dimensional object array indexed [column, row] rather than [row, column],
		/// with row 0 holding the column names and data row r at index r + 1. For a table with 3
		/// columns and 2 rows the array is 3 by 3: element [0,0] is the first column's name, and
		/// element [1,2] is the second column of the second data row. A table with no rows still
		/// yields a columns-by-1 array of names. result must not be null, since its Columns
		/// property is read first.
		/// </summary>
		public Array CreateArray1C(DataTable result)
		{
			Array resArray;

			int columns = result.Columns.Count;
			int rows = result.Rows.Count;
			// CreateInstance with two lengths gives zero-based bounds in both dimensions; the
			// extra row slot holds the header.
			resArray = System.Array.CreateInstance(typeof(System.Object), columns, rows + 1);

			for  (int column = 0; column < columns; column++)
			{
				// The header row is filled completely before any data row is copied.
				resArray.SetValue(result.Columns[column].ColumnName, column, 0);
			}

			for  (int row = 0; row < rows; row++)
			{
				for  (int column = 0; column < columns; column++)
				{
					// Cell values are copied as stored in the DataRow, so database nulls arrive as
					// DBNull.Value rather than null.
					resArray.SetValue(result.Rows[row][column], column, row + 1);
				}
			}
			return resArray;
		}
	}
}
