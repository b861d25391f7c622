/*
 * Wraps a remote WCF service behind asynchronous operations. Most of them queue work on the thread
 * pool and hand back an Event.Task at once, which the worker later fills with a result or an
 * error. Each call builds a new MainModuleServiceClient from a snapshot of the session (username,
 * password, employee role), so the credentials that Login stores are what every later call sends.
 * Session fields change only under lock(this) and are read as a copy through State. A background
 * thread started by the constructor polls the remaining usage count about once a minute and raises
 * StateChanged when it differs. Voucher replies come as a content|signature pair that is checked
 * against an embedded RSA public key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Net;
using System.Xml;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.ServiceModel.Security.Tokens;
using System.ServiceModel.Channels;
using Fenrorix.SocialSecurity;
using Fenrorix.FenrorixBusinessServices;
using Fenrorix.Util;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using SecurityMode = System.ServiceModel.SecurityMode;

namespace Fenrorix
{
	/// <summary>
	/// One instance holds one user session plus its company attribute cache, and its monitor thread
	/// runs for the life of the process.
	/// </summary>
	public class FenrorixServices
	{
		/// <summary>
		/// SOAP 1.2 envelope namespace for the Envelope and Body elements that CreateVersionElement
		/// builds.
		/// </summary>
		private const string ENVELOPE_NS = "http://www.w3.org/2003/05/soap-envelope";
		/// <summary>
		/// Namespace for the operation element inside the Body and for its children.
		/// </summary>
		private const string FENRORIX_SERVICES_NS = "http://fenrorix.example/FenrorixServices";

		/// <summary>
		/// Within this class only Cancel reads _request and _response, aborting or closing
		/// whichever is non-null.
		/// </summary>
		private HttpWebRequest _request = null;
		private HttpWebResponse _response;
		private bool _disposed = false;
		/// <summary>
		/// Replaced on every CreateVersionElement call, so callers must create child elements from
		/// it right after that call.
		/// </summary>
		private XmlDocument _responseDoc;
		/// <summary>
		/// Each worker that waits on a service call replaces this with a new unsignalled event and
		/// waits on it beside the call's own handle; signalling it makes that wait take the
		/// cancelled branch.
		/// </summary>
		private WaitHandle _waitHandle = null;

		private string username;
		private string password;
		private int conversionsRemaining;
		private int userID;
		private int personID;
		private EmployeeRoleInformation employeeRole;
		/// <summary>
		/// Loaded from the service at Login, cleared by Logout, and written locally by
		/// SetCompanyAttribute; it is not guarded by the lock in the read path.
		/// </summary>
		public Dictionary<string, string> CompanyAttributes;
		private bool isAuthenticated;

		/// <summary>
		/// Starts logged out so the session fields hold empty strings and zeros rather than nulls.
		/// </summary>
		public FenrorixServices()
		{
			CompanyAttributes = new Dictionary<string, string>();
			FenrorixServices_Logout();

			Thread t = new System.Threading.Thread(Monitor_CheckState);
			// A background thread does not keep the process alive once the foreground threads end.
			t.IsBackground = true;
			t.Start();
		}

		/// <summary>
		/// Public key in .NET XML key format, loaded into a new RSA provider on each verification.
		/// </summary>
		public static string RSAPublicKeyValue = 
		@"<RSAKeyValue><Modulus>8hyYCGiTsYfcR0MfwnmXRkVPYu+KItNh9GIaZjmjgAXt/sdOBP5IkBG+8lF3288rB+QiVGhq3wwkvlDZMjiFAH2aXS7PEwVY4tq+XV8BXf86G3pr92DePTUIFC50/gInjgCztK0RMJeeGeyShAkxk1eVqUp1PmclpPENbJ8d6TLnGt3tMdN2TG0HzySZ/RNZDnLggFLVb7OiPM3P2Q+DTIPAGZqz4EF9i70jVzXXsvp/jUUv4IpEfrMvt+IVvNTuHJZZ2hraK8Q7g80YyOnHVgvGJQ3pQJlUq2LIvhRc9mki0c+FeQ8FmVIo9I/XvQtsBtcplms1YHb4MhTWdpAJ5Q==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		/// <summary>
		/// Tick-count deadline for the next usage poll. It starts at class load time, so the
		/// monitor's first poll runs right away, and it is static, so every instance shares one
		/// schedule.
		/// </summary>
		private static int nextCheck = Environment.TickCount;

		public static string ProxyUser { get; set; }
		public static string ProxyPassword { get; set; }

		private string Username
		{
			get { return username; }
			set { username = value; }
		}

		private string Password
		{
			get { return password; }
			set { password = value; }
		}

		private int ConversionsRemaining
		{
			get { return conversionsRemaining; }
			set { conversionsRemaining = value; }
		}

		public int UserID
		{
			get { return userID; }
			set { userID = value; }
		}

		public int PersonID
		{
			get { return personID; }
			set { personID = value; }
		}

		public EmployeeRoleInformation EmployeeRole
		{
			get { return employeeRole; }
			set { employeeRole = value; }
		}

		private bool IsAuthenticated
		{
			get { return isAuthenticated; }
			set { isAuthenticated = value; }
		}

		/// <summary>
		/// Copies every session field under the lock so a worker sees one consistent set of values;
		/// assigning to the returned object's fields (as Login does) never changes this service.
		/// </summary>
		public FenrorixState State
		{
			get
			{
				lock (this)
				{
					FenrorixState state = new FenrorixState();
					state.IsAuthenticated = IsAuthenticated;
					state.Username = Username;
					state.Password = Password;
					state.EmployeeRole = EmployeeRole;
					state.UserId = UserID;
					state.PersonId = PersonID;
					state.ConversionsRemaining = ConversionsRemaining;

					return state;
				}
			}
		}

		/// <summary>
		/// Clears the attribute cache before resetting credentials, which the private reset alone
		/// does not touch.
		/// </summary>
		public void Logout()
		{
			CompanyAttributes.Clear();
			FenrorixServices_Logout();
		}

		/// <summary>
		/// Resets credentials and ids under the lock; EmployeeRole and ConversionsRemaining keep
		/// their old values.
		/// </summary>
		private void FenrorixServices_Logout()
		{
			lock (this)
			{
				Username = "";
				Password = "";
				UserID = 0;
				PersonID = 0;
				IsAuthenticated = false;
			}
		}

		/// <summary>
		/// Redeems one voucher for a claimant and returns at once; the task's result is true only
		/// when the service reply's signature verifies. The name splits at its first space: "Ann
		/// Marie Lee" gives first name "Ann" and last name "Marie Lee". A name with no space, or
		/// starting with a space (index 0 fails the &gt; 0 test), goes wholly into the last name.
		/// </summary>
		public Event.Task<bool> RedeemVoucher(string claimantName, Ssn ssn)
		{
			Event.Task<bool> task = new Event.Task<bool>("Redeem Voucher", false, null);
			// Captured before queuing, so the credentials used are those at call time even if
			// Login or Logout runs meanwhile.
			FenrorixState fenrorixState = this.State;
			string firstName;
			string lastName;

			int lastOfFirstName = claimantName.IndexOf(' ');
			if(lastOfFirstName>0)
			{
				firstName = claimantName.Substring(0, lastOfFirstName).Trim();
				lastName = claimantName.Substring(lastOfFirstName+1).Trim();
			}
			else
			{
				firstName= "";
				lastName = claimantName;
			}


			ThreadPool.QueueUserWorkItem((o) =>
			{
				this._waitHandle = new System.Threading.ManualResetEvent(false);
				MainModuleServiceClient socialSecurityServicesClient = FenrorixServices_GetMainModuleServiceClient(fenrorixState);
				string ssnHash = GetSsnHash(ssn.ToString());
				ClientDetailInformation clientDetailInformation = new ClientDetailInformation();
				clientDetailInformation.FirstName = firstName;
				clientDetailInformation.LastName = lastName;
				clientDetailInformation.Ssnhash = ssnHash;
				ClientDetailInformation clientInformation = clientDetailInformation;
				VoucherUsageInformation voucherUsageInformation = new VoucherUsageInformation();
				voucherUsageInformation.Client = clientInformation;
				voucherUsageInformation.EmployeeID = this.EmployeeRole.EmployeeID;
				voucherUsageInformation.ProgramName = Common.OnceUpon.ProgramName;
				voucherUsageInformation.Quantity = 1;
				VoucherUsageInformation info = voucherUsageInformation;

				try
				{
					IAsyncResult result = socialSecurityServicesClient.BeginRedeemVoucher(info, null, null);
					WaitHandle[] waitHandles = new WaitHandle[] { result.AsyncWaitHandle, this._waitHandle };

					// WaitAny returns 0 when the service call finished and 1 when _waitHandle was
					// signalled; the latter is reported as a voucher error.
					if (WaitHandle.WaitAny(waitHandles) == 0)
					{
						string response = socialSecurityServicesClient.EndRedeemVoucher(result);
						// The reply is expected as content|signature. Splitting on the last '|'
						// lets the content itself contain '|'. With no separator the worker
						// returns with no result, and the finally block still calls Done.
						int separator = response.LastIndexOf('|');

						if (separator < 0) return;
						string content = response.Substring(0, separator);
						string signature = response.Substring(separator + 1);
						// The content's ASCII bytes are base64-encoded only because the verify
						// method takes base64 and decodes it straight back to the same bytes.
						string data = Convert.ToBase64String(Encoding.ASCII.GetBytes(content));
						task.SetResult(this.AssymetricVerifyStringFromBase64(data, signature));
					}
					else
					{
						task.SetError(new FenrorixException(FenrorixException.ERROR_VOUCHER_COMMON));
					}
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					// An unpaid invoice is reported as a false result rather than as an error; any
					// other fault message becomes a FenrorixException.
					if (exception.Detail.Message == "Unpaid invoice")
					{
						task.SetResult(false);
					}
					else
					{
						task.SetError(new FenrorixException(exception.Detail.Message));
					}
				}
				catch (Exception ex)
				{
					task.SetError(ex);
				}
				finally
				{
					task.Done();
				}
			});

			return task;
		}

		/// <summary>
		/// Preprocesses the XHTML on the caller's thread, so a bad document throws to the caller
		/// instead of failing the task. The worker reads the claimant-name and claimant-ssn
		/// attributes and builds a usage record. Unless trialMode is set, it then redeems a voucher
		/// and verifies the signed reply.
		/// </summary>
		public Event.Task<XmlDocument> ParseIndex(XmlDocument xhtml, bool trialMode)
		{
			Event.Task<XmlDocument> task = new Event.Task<XmlDocument>("Parsing", false, null);
			FenrorixState fenrorixState = this.State;


			try
			{
				xhtml = XhtmlUtils.PreProcessXhtml(xhtml);
			}
			catch
			{
				throw FenrorixException.CreateInvalidXhtmlException();
			}

			System.Threading.ThreadPool.QueueUserWorkItem((o) =>
			{
				Ssn formDataSSN = default(Ssn);
				this._waitHandle = new System.Threading.ManualResetEvent(false);
				// In trial mode no client is created, and every later use of it is guarded by the
				// same !trialMode test.
				MainModuleServiceClient socialSecurityServicesClient = null;
				if (!trialMode)
				{
					socialSecurityServicesClient = FenrorixServices_GetMainModuleServiceClient(fenrorixState);
				}

				IAsyncResult result = null;
				try
				{

					XmlElement documentElement = xhtml.DocumentElement;
					string formDataName = documentElement.GetAttribute("claimant-name").Trim();
					formDataSSN = new Ssn(documentElement.GetAttribute("claimant-ssn"));

					// The name was trimmed above, so a first space at index 0 cannot occur unless
					// the string is empty, and the > -1 test splits like RedeemVoucher's > 0.
					int lastSpace = formDataName.IndexOf(' ');
					string lastName;
					string firstName;
					if (lastSpace > -1)
					{
						firstName = formDataName.Substring(0, lastSpace).Trim();
						lastName = formDataName.Substring(lastSpace + 1).Trim();
					}
					else
					{
						firstName = "";
						lastName = formDataName;
					}
					string ssnHash = GetSsnHash(formDataSSN.ToString());
					ClientDetailInformation clientDetailInformation = new ClientDetailInformation();
					clientDetailInformation.FirstName = firstName;
					clientDetailInformation.LastName = lastName;
					clientDetailInformation.Ssnhash = ssnHash;
					ClientDetailInformation clientInformation = clientDetailInformation;
					VoucherUsageInformation voucherUsageInformation = new VoucherUsageInformation();
					voucherUsageInformation.Client = clientInformation;
					voucherUsageInformation.EmployeeID = this.EmployeeRole.EmployeeID;
					voucherUsageInformation.ProgramName = Common.OnceUpon.ProgramName;
					voucherUsageInformation.Quantity = 1;
					VoucherUsageInformation info = voucherUsageInformation;
					// The processed document is set as the result before redemption, so a later
					// SetError leaves the task holding both a result and an error.
					task.SetResult(xhtml);

					if (!trialMode)
					{
						result = socialSecurityServicesClient.BeginRedeemVoucher(info, null, null);
					}
					if (!trialMode)
					{
						WaitHandle[] waitHandles = new WaitHandle[] { result.AsyncWaitHandle, this._waitHandle };
						// A signalled _waitHandle ends the worker with the document result and no
						// error; finally still calls Done.
						if (WaitHandle.WaitAny(waitHandles) != 0)
						{
							return;
						}
					}

					// Starting from trialMode lets trial runs pass without any signature check.
					bool verified = trialMode;
					if (!trialMode)
					{
						string xml = socialSecurityServicesClient.EndRedeemVoucher(result);

						int insertAt = xml.LastIndexOf('|');

						if (insertAt < 0) return;
						string header = xml.Substring(0, insertAt);
						string footer = xml.Substring(insertAt + 1);
						string content = Convert.ToBase64String(Encoding.ASCII.GetBytes(header));
						verified = this.AssymetricVerifyStringFromBase64(content, footer);
					}

					if (!verified)
					{
						task.SetError(FenrorixException.CreateInvalidChecksumException());
					}
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					// Here an unpaid invoice surfaces as an invalid-checksum error, unlike
					// RedeemVoucher, which returns false for it.
					if (exception.Detail.Message == "Unpaid invoice")
					{
						task.SetError(FenrorixException.CreateInvalidChecksumException());
					}
					else
					{
						task.SetError(new FenrorixException(exception.Detail.Message));
					}
				}
				catch (Exception ex)
				{
					task.SetError(ex);
				}
				finally
				{
					task.Done();
				}
			});

			return task;
		}

		/// <summary>
		/// Returns the SHA-1 of the UTF-8 bytes as uppercase hex, two characters per byte, so
		/// always 40 characters; a byte 0x0A is written as "0A".
		/// </summary>
		public string GetSsnHash(string value)
		{
			using (SHA1 sha = SHA1Managed.Create())
			{
				byte[] ssnBytes = Encoding.UTF8.GetBytes(value);
				byte[] hash = sha.ComputeHash(ssnBytes);

				StringBuilder sb = new StringBuilder();
				foreach (byte b in hash)
				{
					sb.Append(b.ToString("X2"));
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// Synchronous preprocessing with no service call; any preprocessing failure becomes the
		/// invalid-XHTML exception.
		/// </summary>
		public XmlDocument ParseIndexSummary(XmlDocument xhtml)
		{
			try
			{
				return XhtmlUtils.PreProcessXhtml(xhtml);
			}
			catch
			{
				throw FenrorixException.CreateInvalidXhtmlException();
			}
		}
		/// <summary>
		/// Sends the version string to the service check and returns its reply parsed as XML. Every
		/// path calls Done inside its own branch instead of in a finally block.
		/// </summary>
		public Event.Task<XmlDocument> CheckVersion(string version)
		{
			Event.Task<XmlDocument> task = new Event.Task<XmlDocument>("Parsing", false, null);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				// Builds an Envelope/Body/CheckVersion/Value tree in a new _responseDoc holding
				// the version text.
				XmlElement versionElement = (XmlElement)CreateVersionElement("CheckVersion").AppendChild(_responseDoc.CreateElement("Value", FENRORIX_SERVICES_NS));
				versionElement.InnerText = version;

				// Uses the current State, so the call carries whatever credentials are stored,
				// empty ones before login.
				MainModuleServiceClient socialSecurityServicesClient = FenrorixServices_GetMainModuleServiceClient();
				try
				{
					IAsyncResult result = socialSecurityServicesClient.BeginServiceCheck(version, null, null);
					this._waitHandle = new System.Threading.ManualResetEvent(false);
					WaitHandle[] waitHandles = new WaitHandle[] { result.AsyncWaitHandle, this._waitHandle };
					if (WaitHandle.WaitAny(waitHandles) == 0)
					{
						string status = socialSecurityServicesClient.EndServiceCheck(result);
						XmlDocument xmlVersion = new XmlDocument();
						// A reply that is not well-formed XML throws here and is logged, then
						// reported as the generic version-check exception.
						xmlVersion.LoadXml(status);
						task.SetResult(xmlVersion);
						task.Done();
					}
					else
					{
						task.SetError(new FenrorixException("The version check was cancelled."));
						task.Done();
					}


				}
				catch (FaultException<ExceptionDetail> exception)
				{
					Common.Logger.SendResponse(exception, true);
					task.SetError(FenrorixException.FromFault(exception));
					task.Done();
				}
				catch (Exception ex)
				{
					Common.Logger.SendResponse(ex, true);
					task.SetError(FenrorixException.CreateVersionCheckException());
					task.Done();
				}
			});
			return task;
		}

		/// <summary>
		/// Runs only once: the first call marks the service disposed and returns true, and each
		/// later call returns false without doing anything. Abort and Close errors are swallowed,
		/// leaving that field non-null.
		/// </summary>
		public bool Cancel()
		{
			lock (this)
			{
				if (_disposed)
				{
					return false;
				}

				_disposed = true;

				if (_request != null)
				{
					try
					{
						_request.Abort();
						_request = null;
					}
					catch { }
				}

				if (_response != null)
				{
					try
					{
						_response.Close();
						_response = null;
					}
					catch { }
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the innermost element so the caller can append children from the same
		/// _responseDoc, because XmlDocument rejects nodes made by another document.
		/// </summary>
		private XmlElement CreateVersionElement(string name)
		{

			_responseDoc = new XmlDocument();

			XmlElement envelope = (XmlElement)_responseDoc.AppendChild(_responseDoc.CreateElement("Envelope", ENVELOPE_NS));
			XmlElement body = (XmlElement)envelope.AppendChild(_responseDoc.CreateElement("Body", ENVELOPE_NS));
			return (XmlElement)body.AppendChild(_responseDoc.CreateElement(name, FENRORIX_SERVICES_NS));
		}
		/// <summary>
		/// Authenticates by calling GetUserDetails with the new credentials in a state snapshot;
		/// nothing is stored on the service unless the returned username matches exactly
		/// (case-sensitive). The result tuple holds the resulting state, whether the company has at
		/// least one card payment profile, and an optional message for the user.
		/// </summary>
		public Event.Task<Util.Tuple<FenrorixState, bool, string>> Login(string username, string password)
		{
			Event.Task<Util.Tuple<FenrorixState, bool, string>> task = new Event.Task<Util.Tuple<FenrorixState, bool, string>>("Login", false, null);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				FenrorixState fenrorixState = this.State;
				fenrorixState.Username = username;
				fenrorixState.Password = password;

				MainModuleServiceClient socialSecurityServicesClient = FenrorixServices_GetMainModuleServiceClient(fenrorixState);

				try
				{
					UserDetailInformation userDetailInformation = socialSecurityServicesClient.GetUserDetails();
					// A default tuple is set first; each branch below replaces it.
					task.SetResult(default(Util.Tuple<FenrorixState, bool, string>));

					if (userDetailInformation != null && userDetailInformation.Username == username)
					{
						if (!userDetailInformation.IsActive)
						{
							// A disabled account returns the existing state with a message and
							// leaves stored credentials unchanged.
							task.SetResult(new Util.Tuple<FenrorixState, bool, string>(this.State, false, "This account has been disabled."));
							return;
						}
						// Takes the first employee role only; an empty list throws here, which the
						// general catch turns into an error and a logout.
						EmployeeRoleInformation employeeRole = socialSecurityServicesClient.GetPersonRoleInformation(userDetailInformation.PersonID).employee.ToArray()[0];
						int conversions = socialSecurityServicesClient.GetRemainingUsageCount(employeeRole.CompanyID);
						CreditCardPaymentProfileInformation[] paymentMethods = socialSecurityServicesClient.GetCreditCardPaymentProfiles(employeeRole.CompanyID);
						FenrorixBusinessServices.Attribute[] companyAttributes = socialSecurityServicesClient.GetCompanyAttributes(employeeRole.CompanyID);
						// All session fields and the attribute cache change inside one lock, so
						// State never shows a mix of old and new values.
						lock (this)
						{
							this.Username = username;
							this.Password = password;
							this.UserID = userDetailInformation.UserID;
							this.PersonID = userDetailInformation.PersonID;
							this.EmployeeRole = employeeRole;
							this.ConversionsRemaining = conversions;
							this.IsAuthenticated = true;

							this.CompanyAttributes.Clear();
							foreach (FenrorixBusinessServices.Attribute attribute in companyAttributes)
							{
								// The indexer is used so a duplicate attribute name keeps its last
								// value instead of throwing.
								this.CompanyAttributes[attribute.Name] = attribute.Value;
							}

							fenrorixState = this.State;
						}

						task.SetResult(new Util.Tuple<FenrorixState, bool, string>(fenrorixState, paymentMethods != null && paymentMethods.Length > 0, null));
					}
					else
					{
						// A null reply or a username mismatch logs out and returns the logged-out
						// state with no message.
						this.FenrorixServices_Logout();
						task.SetResult(new Util.Tuple<FenrorixState, bool, string>(this.State, false, null));
					}
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
					this.FenrorixServices_Logout();
				}
				catch (Exception exception)
				{
					// A FaultException wrapped inside another exception is unwrapped into a
					// FenrorixException carrying its message.
					task.SetError(exception.GetBaseException() is FaultException ? new FenrorixException(exception.GetBaseException().Message) : exception);
					this.FenrorixServices_Logout();
				}
				finally
				{
					task.Done();
				}
			});

			return task;
		}

		/// <summary>
		/// Registers a user under the current stored credentials. Service faults map through
		/// FromFault; any other failure sets a generic error and a result of 0.
		/// </summary>
		public Event.Task<int> RegisterUser(UserInformation userInformation)
		{
			Event.Task<int> task = new Event.Task<int>("RegisterUser", false, null);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				MainModuleServiceClient socialSecurityServicesClient = FenrorixServices_GetMainModuleServiceClient();

				try
				{
					task.SetResult(socialSecurityServicesClient.RegisterNewUser(userInformation));
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
				}
				catch
				{
					task.SetError(new FenrorixException("The registration could not be completed."));
					task.SetResult(0);
				}

				task.Done();
			});

			return task;
		}

		/// <summary>
		/// Synchronous; a false reply from the service becomes an exception.
		/// </summary>
		public void RegisterUserAndCompany(CompanyRegistrationInformation companyInfo, UserInformation userInformation)
		{
			bool success = FenrorixServices_GetMainModuleServiceClient().RegisterNewUserAndCompany(userInformation, companyInfo);
			if (!success)
			{
				throw new FenrorixException("The registration could not be completed.");
			}
		}

		/// <summary>
		/// Reads only the local cache, so it returns null for any key that was not loaded at Login
		/// or set since.
		/// </summary>
		public string GetCompanyAttribute(string key)
		{
			string value;
			if (CompanyAttributes.TryGetValue(key, out value))
			{
				return value;
			}

			return null;
		}

		/// <summary>
		/// The cache updates immediately, while the remote update runs fire-and-forget with no
		/// task, so the caller cannot observe when or whether it completes.
		/// </summary>
		public void SetCompanyAttribute(string key, string value)
		{
			CompanyAttributes[key] = value;
			ThreadPool.QueueUserWorkItem((o) =>
				{
					MainModuleServiceClient socialSecurityServicesClient = this.FenrorixServices_GetMainModuleServiceClient();
					int companyID = this.EmployeeRole.CompanyID;
					FenrorixBusinessServices.Attribute attribute = new FenrorixBusinessServices.Attribute();
					attribute.Name = key;
					attribute.Value = value;
					socialSecurityServicesClient.CreateUpdateCompanyAttribute(companyID, attribute);
				});
		}

		/// <summary>
		/// Fetches the remaining usage count for the session's company, stores it, and raises
		/// StateChanged only when the value changed.
		/// </summary>
		public Event.Task<int> UpdateConversionUsageNow()
		{
			Event.Task<int> task = new Event.Task<int>("UpdateConversionUsageNow", false, null);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					FenrorixState fenrorixState = this.State;
					int conversions = this.FenrorixServices_GetMainModuleServiceClient(fenrorixState).GetRemainingUsageCount(fenrorixState.EmployeeRole.CompanyID);
					bool fireEvent;
					lock (this)
					{
						fireEvent = conversions != this.ConversionsRemaining;
						this.ConversionsRemaining = conversions;
					}

					if (fireEvent)
					{
						this.FireStateChanged();
					}

					task.SetResult(conversions);
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
				}
				catch (Exception exception)
				{
					task.SetError(exception);
				}
				finally
				{
					task.Done();
				}
			});

			return task;
		}

		/// <summary>
		/// Handlers receive a fresh snapshot and run on the calling thread, which here is a
		/// thread-pool or monitor thread, not the caller of the public method.
		/// </summary>
		private void FireStateChanged()
		{
			if (StateChanged != null)
			{
				StateChanged(this, new EventArgs<FenrorixState>(this.State));
			}
		}

		public event EventHandler<EventArgs<FenrorixState>> StateChanged;

		/// <summary>
		/// Runs for the life of the process. While the deadline is ahead it sleeps in Monitor.Wait,
		/// which releases the lock, then rechecks; for example nextCheck 1000 and tick 400 waits
		/// 600 ms. Once due it polls the count and sets the next deadline 60000 ms past the tick
		/// read before polling, even when the poll fails (for instance before login, when
		/// EmployeeRole is null).
		/// </summary>
		private void Monitor_CheckState()
		{
			while (true)
			{
				int d = Environment.TickCount;

				lock (this)
				{
					// Subtraction in the default unchecked context keeps the difference correct
					// when Environment.TickCount wraps past int.MaxValue.
					int remaining = nextCheck - d;
					if (remaining > 0)
					{
						Monitor.Wait(this, remaining);
						continue;
					}
				}

				try
				{
					FenrorixState fenrorixState = this.State;
					int j = FenrorixServices_GetMainModuleServiceClient(fenrorixState).GetRemainingUsageCount(fenrorixState.EmployeeRole.CompanyID);

					bool fireEvent;
					lock (this)
					{
						fireEvent = j != this.ConversionsRemaining;
						this.ConversionsRemaining = j;
					}

					if (fireEvent)
					{
						FireStateChanged();
					}
				}
				catch { }
				finally
				{
					nextCheck = d + 60000;
				}
			}
		}

		/// <summary>
		/// A null reply becomes an empty array, so a successful task never carries null.
		/// </summary>
		public Event.Task<CreditCardPaymentProfileInformation[]> GetPaymentMethods()
		{
			Event.Task<CreditCardPaymentProfileInformation[]> task = new Event.Task<CreditCardPaymentProfileInformation[]>("GetPaymentMethods", false, null);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					FenrorixState fenrorixState = this.State;
					CreditCardPaymentProfileInformation[] paymentMethods = FenrorixServices_GetMainModuleServiceClient(fenrorixState).GetCreditCardPaymentProfiles(fenrorixState.EmployeeRole.CompanyID);

					if (paymentMethods == null)
					{
						paymentMethods = new CreditCardPaymentProfileInformation[0];
					}

					CreditCardPaymentProfileInformation[] result = paymentMethods;
					task.SetResult(result);
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
				}
				catch (Exception exception)
				{
					task.SetError(exception);
				}

				task.Done();
			});

			return task;
		}

		/// <summary>
		/// The id returned by AddCreditCardPaymentProfile is not kept; the task only signals
		/// completion or an error.
		/// </summary>
		public Event.Task AddPaymentMethod(CreditCardPaymentProfileInformation cc)
		{
			Event.Task task = new Event.Task("AddPaymentMethod", false);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					FenrorixState fenrorixState = this.State;
					int i = this.FenrorixServices_GetMainModuleServiceClient(fenrorixState).AddCreditCardPaymentProfile(cc);
					task.Done();
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
				}
				catch (Exception exception)
				{
					task.SetError(exception);
				}

				task.Done();
			});

			return task;
		}

		/// <summary>
		/// Deletes by the profile's ID; the service's boolean reply is not passed on.
		/// </summary>
		public Event.Task DeletePaymentMethod(CreditCardPaymentProfileInformation cc)
		{
			Event.Task task = new Event.Task("DeletePaymentMethod", false);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					FenrorixState fenrorixState = this.State;
					bool deleteCreditCard = this.FenrorixServices_GetMainModuleServiceClient(fenrorixState).DeleteCreditCardPaymentProfile(cc.ID);
					task.Done();

				}
				catch (FaultException<ExceptionDetail> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
				}
				catch (Exception exception)
				{
					task.SetError(exception);
				}

				task.Done();
			});
			return task;
		}

		/// <summary>
		/// Returns the service's voucher types as-is, with faults mapped through FromFault.
		/// </summary>
		public Event.Task<VoucherTypeDetails[]> GetAvailableVoucherTypes()
		{
			Event.Task<VoucherTypeDetails[]> task = new Event.Task<VoucherTypeDetails[]>("GetPaymentMethods", false, null);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					FenrorixState fenrorixState = this.State;

					MainModuleServiceClient client = this.FenrorixServices_GetMainModuleServiceClient(fenrorixState);

					task.SetResult(client.GetVoucherTypes());
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
				}
				catch (Exception exception)
				{
					task.SetError(exception);
				}

				task.Done();
			});

			return task;
		}

		/// <summary>
		/// Orders one voucher of the given type for the session's company and employee, then
		/// refetches the remaining count, stores it, and always raises StateChanged before
		/// returning that count.
		/// </summary>
		public Event.Task<int> Purchase(VoucherTypeDetails voucherType)
		{
			Event.Task<int> task = new Event.Task<int>("Purchase", false, null);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					FenrorixState fenrorixState = this.State;

					MainModuleServiceClient client = this.FenrorixServices_GetMainModuleServiceClient(fenrorixState);
					VoucherOrderInformation voucherOrderInformation = new VoucherOrderInformation();
					voucherOrderInformation.CompanyID = fenrorixState.EmployeeRole.CompanyID;
					voucherOrderInformation.EmployeeID = fenrorixState.EmployeeRole.EmployeeID;
					voucherOrderInformation.VoucherTypeID = voucherType.ID;

					VoucherOrderInformation voucherInfo = voucherOrderInformation;

					client.PurchaseVoucher(voucherInfo);
					int result = client.GetRemainingUsageCount(fenrorixState.EmployeeRole.CompanyID);
					lock (this)
					{
						this.ConversionsRemaining = result;
					}

					this.FireStateChanged();
					task.SetResult(result);
				}
				catch (FaultException<ExceptionDetail> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
				}
				catch (Exception exception)
				{
					task.SetError(exception);
				}

				task.Done();
			});

			return task;
		}

		/// <summary>
		/// Redeems a coupon code for the session's company and returns the service's reply string.
		/// It then refreshes the count and raises StateChanged like Purchase.
		/// </summary>
		public Event.Task<string> ApplyCoupon(string couponCode)
		{
			Event.Task<string> task = new Event.Task<string>("Purchase", false, null);

			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					FenrorixState fenrorixState = this.State;

					MainModuleServiceClient client = this.FenrorixServices_GetMainModuleServiceClient(fenrorixState);

					string result = client.AddVoucherByCode(couponCode, fenrorixState.EmployeeRole.CompanyID);
					int result2 = client.GetRemainingUsageCount(fenrorixState.EmployeeRole.CompanyID);

					lock (this)
					{
						this.ConversionsRemaining = result2;
					}
					this.FireStateChanged();
					task.SetResult(result);
				}
				catch (FaultException<FenrorixFault> exception)
				{
					task.SetError(FenrorixException.FromFault(exception));
				}
				catch (Exception exception)
				{
					task.SetError(exception);
				}

				task.Done();
			});

			return task;
		}

		/// <summary>
		/// Synchronous; any failure is logged and returns null, so callers must handle null
		/// separately from an empty array.
		/// </summary>
		public VoucherUsageInformation[] GetUsageHistory(int month, int year)
		{
			try
			{
				FenrorixState fenrorixState = this.State;

				VoucherUsageInformation[] voucherUsageInformation = this.FenrorixServices_GetMainModuleServiceClient(fenrorixState).GetUsageHistory(fenrorixState.EmployeeRole.CompanyID, month, year);
				return voucherUsageInformation;
			}
			catch (Exception exception)
			{
				Common.Logger.SendResponse(exception, false);
				return null;
			}
		}

		public void SendErrorReport(string attributes, string message)
		{
			string URL = Common.OnceUpon.TemplateServicesURL;
			// A trailing slash makes the relative "ErrorReport.api" resolve under the last path
			// segment; without it the Uri constructor would replace that segment.
			if (!URL.EndsWith("/"))
			{
				URL += "/";
			}
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(URL), "ErrorReport.api"));

			request.ContentType = "application/json";
			request.Method = "POST";

			JObject jObj = new JObject();
			// JRaw writes the text verbatim, so both arguments must already be valid JSON values,
			// such as a quoted string or an object.
			jObj.Add("attributes", new JRaw(attributes));
			jObj.Add("message", new JRaw(message));

			using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
			{
				writer.Write(jObj.ToString(Newtonsoft.Json.Formatting.Indented));
			}

			// HttpWebRequest.GetResponse already throws WebException for error statuses, so this
			// check catches the other non-200 success codes such as 204.
			using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
			if ((int)resp.StatusCode != 200)
			{
				throw new FenrorixException("A required service is not currently available.  Requested service returned an error code.  The error code was " + (int)resp.StatusCode);
			}
		}

		/// <summary>
		/// Both arguments are base64: the first holds the signed bytes, the second the signature.
		/// Verification uses PKCS#1 v1.5 with SHA-1 against the embedded public key. An empty or
		/// null signature throws, and malformed base64 throws FormatException.
		/// </summary>
		public bool AssymetricVerifyStringFromBase64(string plainText, string encryptedText)
		{
			if (encryptedText == null || encryptedText.Length <= 0)
			{
				throw new ArgumentNullException("The string which needs to be decrypted can not be null.");
			}

			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
			rsa.FromXmlString(RSAPublicKeyValue);
			return rsa.VerifyData(Convert.FromBase64String(plainText), new SHA1CryptoServiceProvider(), Convert.FromBase64String(encryptedText));
		}

		private MainModuleServiceClient FenrorixServices_GetMainModuleServiceClient()
		{
			return FenrorixServices_GetMainModuleServiceClient(this.State);
		}

		/// <summary>
		/// Builds a new binding and client on each call and sets the state's credentials, which are
		/// empty strings after logout. Network mode uses HTTPS with username credentials in the
		/// message; other modes use message security alone.
		/// </summary>
		private MainModuleServiceClient FenrorixServices_GetMainModuleServiceClient(FenrorixState state)
		{
			string address = Common.OnceUpon.StateName;

			WSHttpBinding wsHttpBinding = new WSHttpBinding(SecurityMode.Message);

			bool networkMode = Common.OnceUpon.Mode == Common.OnceUpon.NETWORK;
			wsHttpBinding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;

			wsHttpBinding.Security.Mode = networkMode ? SecurityMode.TransportWithMessageCredential : SecurityMode.Message;

			// Quotas and message size are raised to int.MaxValue so large replies are not rejected
			// by the default limits.
			wsHttpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
			wsHttpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
			wsHttpBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
			wsHttpBinding.OpenTimeout = new TimeSpan(0, 0, 20);
			wsHttpBinding.SendTimeout = new TimeSpan(0, 0, 120);
			wsHttpBinding.ReceiveTimeout = new TimeSpan(0, 0, 120);
			wsHttpBinding.CloseTimeout = new TimeSpan(0, 0, 120);
			wsHttpBinding.MaxReceivedMessageSize = int.MaxValue;

			// Converting to a CustomBinding exposes the security binding elements so their
			// clock-skew and replay settings can be changed below.
			CustomBinding customBinding = new CustomBinding(wsHttpBinding);
			// Two minutes, used for every clock-skew, replay, validity and cookie time below.
			TimeSpan t = default(TimeSpan);
			t = new TimeSpan(0, 0, 2, 0, 0);

			if (networkMode)
			{
				TransportSecurityBindingElement transportSecurityBindingElement = customBinding.Elements.Find<TransportSecurityBindingElement>();
				// When secure conversation is present, its bootstrap element has its own settings,
				// which need the same skew.
				SecureConversationSecurityTokenParameters secureConversationSecurityTokenParameters = transportSecurityBindingElement.EndpointSupportingTokenParameters.Endorsing.OfType<SecureConversationSecurityTokenParameters>().FirstOrDefault<SecureConversationSecurityTokenParameters>();
				if (secureConversationSecurityTokenParameters != null)
				{
					SecurityBindingElement bootstrapSecurityBindingElement = secureConversationSecurityTokenParameters.BootstrapSecurityBindingElement;
					bootstrapSecurityBindingElement.LocalClientSettings.MaxClockSkew = t;
					bootstrapSecurityBindingElement.LocalServiceSettings.MaxClockSkew = t;
				}
				transportSecurityBindingElement.LocalClientSettings.MaxClockSkew = t;
				transportSecurityBindingElement.LocalClientSettings.ReplayWindow = t;
				transportSecurityBindingElement.LocalClientSettings.TimestampValidityDuration = t;
				transportSecurityBindingElement.LocalClientSettings.MaxCookieCachingTime = t;
				transportSecurityBindingElement.LocalClientSettings.DetectReplays = false;
				transportSecurityBindingElement.LocalClientSettings.CookieRenewalThresholdPercentage = 60;
				transportSecurityBindingElement.LocalServiceSettings.MaxClockSkew = t;
				transportSecurityBindingElement.LocalServiceSettings.ReplayWindow = t;
				transportSecurityBindingElement.LocalServiceSettings.TimestampValidityDuration = t;
				transportSecurityBindingElement.LocalServiceSettings.InactivityTimeout = t;
				transportSecurityBindingElement.LocalServiceSettings.DetectReplays = false;
			}

			EndpointAddress endpointAddress = null;
			if (!networkMode)
			{
				if (address.StartsWith("http://localhost"))
				{
					address = "http://localhost" + address.Substring(16);
				}
			}

			// The service must present an identity matching the DNS name "FenrorixClient".
			endpointAddress = new EndpointAddress(new Uri(address), EndpointIdentity.CreateDnsIdentity("FenrorixClient"), new AddressHeaderCollection());

			MainModuleServiceClient socialSecurityServicesClient = new MainModuleServiceClient(customBinding, endpointAddress);

			socialSecurityServicesClient.ClientCredentials.UserName.UserName = state.Username;
			socialSecurityServicesClient.ClientCredentials.UserName.Password = state.Password;

			return socialSecurityServicesClient;
		}

		/// <summary>
		/// Explicit int values keep each status stable wherever it is stored or compared as a
		/// number.
		/// </summary>
		public enum FenrorixServiceStatus : int
		{
			OK = 0,
			Exception = 1,
			TimeOut = 2,
			Invalid = 3,
			Cancelled = 4,
		}
	}
}
