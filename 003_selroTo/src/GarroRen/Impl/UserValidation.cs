using System;
using System.Security.Principal;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace selroTo.GarroRen.Impl
{
	public class UserValidation
	{
		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern bool LogonUser(string lpszUsername,
							string lpszDomain, string lpszPassword, int dwLogonType,
							int dwLogonProvider, out System.IntPtr phToken);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public extern static bool CloseHandle(System.IntPtr handle);


		public static WindowsPrincipal LogonUser(string domain, string userName, string password)
		{
			// Port 0 lets the OS pick a free port, which the client below reads back from
			// LocalEndpoint.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();

			WindowsIdentity identity = null;
			ManualResetEvent serverDone = new ManualResetEvent(false);
			listener.BeginAcceptTcpClient(
					(asyncResult) =>
					{
						try
						{
							using(NegotiateStream server = new NegotiateStream(
									listener.EndAcceptTcpClient(asyncResult).GetStream()))
							{
								// ProtectionLevel.None makes the stream authenticate only, without
								// signing or encrypting data.
								server.AuthenticateAsServer(CredentialCache.DefaultNetworkCredentials,
										ProtectionLevel.None, TokenImpersonationLevel.Impersonation);
								identity = (WindowsIdentity)server.RemoteIdentity;
							}
						}
						catch(Exception)
						{
							// A failed authentication leaves identity null.
						}
						finally
						{
							serverDone.Set();
						}
					}, null);

			NegotiateStream client = new NegotiateStream(
					new TcpClient("localhost", ((IPEndPoint)listener.LocalEndpoint).Port).GetStream());

			try
			{
				// Bad credentials make this throw; the stream is disposed and the exception leaves
				// the method before the wait below.
				client.AuthenticateAsClient(new NetworkCredential(userName, password, domain),
										"", ProtectionLevel.None, TokenImpersonationLevel.Impersonation);
			}
			finally
			{
				if(client != null)
					((IDisposable)client).Dispose();
			}

			// The client may finish before the callback sets identity, so wait for the callback.
			serverDone.WaitOne();
			// If the server side failed, identity is still null and the WindowsPrincipal
			// constructor throws.
			return new WindowsPrincipal(identity);
		}

		public static bool ValidateCredentials(string domainUserName, string password)
		{
			try
			{
				string[] fields = domainUserName.Split(new string[] { "\\" }, StringSplitOptions.None);
				if(fields.Length > 1)
				{
					return LogonUserU(fields[0], fields[1], password);
				}

				return false;
			}
			catch(System.Exception)
			{
				return false;
			}
		}

		public static bool LogonUserU(string domain, string userName, string password)
		{
			IntPtr token;
			if(LogonUser(userName,
					domain,
					password,
					(int)Logon32.LOGON32_LOGON_NETWORK,
					(int)Logon32Prov.LOGON32_PROVIDER_DEFAULT,
					out token))
			{
				// The token is closed at once because only the success or failure is used.
				if(token != IntPtr.Zero)
					CloseHandle(token);
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Logon types of advapi32 LogonUser.
	/// </summary>
	public enum Logon32
	{
		LOGON32_LOGON_NETWORK = 3
	}

	/// <summary>
	/// Logon providers of advapi32 LogonUser.
	/// </summary>
	public enum Logon32Prov
	{
		LOGON32_PROVIDER_DEFAULT = 0
	}
}
