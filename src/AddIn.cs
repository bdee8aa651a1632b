/*
 * Gives COM callers one entry point. Call runs the NtosServiceAPI method named by the caller,
 * passing this instance's service object and the caller's array. If that method throws, Call
 * rethrows its own exception rather than the reflection wrapper around it.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NtosAddin
{
	// Call runs the NtosServiceAPI wrapper of that name; outParams gets its ref and out values.
	[ComVisible(true)]
	[ProgId("NtosAddin.AddIn")]
	public class AddIn
	{
		ge.mof.revenue.www.NtosService service = NtosServiceAPI.Init();
		NtosServiceAPI api = new NtosServiceAPI();

		public object Call(string method, System.Array paParams, ref System.Array outParams)
		{
			MethodInfo wrapper = typeof(NtosServiceAPI).GetMethod(method);
			object[] args = new object[wrapper.GetParameters().Length];
			Array.Copy(new object[] { service, paParams }, args, Math.Min(args.Length, 2));
			object result = null;
			try
			{
				result = wrapper.Invoke(api, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			// Invoke writes ref and out values back into args, so every slot after the first two
			// is handed back. For example, a three-parameter wrapper yields a one-element
			// outParams.
			outParams = new object[Math.Max(args.Length - 2, 0)];
			Array.Copy(args, args.Length - outParams.Length, outParams, 0, outParams.Length);
			return result;
		}
	}
}
