/*
 * Static admin-panel helpers that keep password login state, drop a local SQL Server Express
 * database and restart the application, and send one command over a serial port and read back the
 * reply.
 */
using System;
using System.Data.SqlClient;
using System.IO.Ports;

using Avalonia;
using Avalonia.Media;

using Microsoft.EntityFrameworkCore;

using Tordenia.Comm.PM4100;

using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.Services
{
	public static class JalviriaAdminService
	{
		public static string AdminPassword { get; set; } = "<admin-password>";
		public static bool LoggedIn { get; private set; } = false;
		public const int SERIAL_BUFFER_SIZE = 1024;
		#region admin panel functions
		public static void DeleteDatabase(string databaseName)
		{
			// Connects to master, because the database being dropped cannot be the current one.
			string connectionString =
				"Data Source=localhost\\SQLEXPRESS;Database=master;" +
				"Trusted_Connection=True;";

			try
			{
				// Closing brackets are doubled so the name stays a single bracketed identifier:
				// a]b becomes [a]]b].
				var quotedName = "[" + databaseName?.Replace("]", "]]") + "]";
				using var cn = new SqlConnection(connectionString);
				cn.Open();
				// Single-user mode with immediate rollback ends other sessions, so open
				// connections do not block DROP DATABASE.
				using var cmd = new SqlCommand("ALTER DATABASE " + quotedName + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE", cn);
				cmd.ExecuteNonQuery();

				using var cmd2 = new SqlCommand("DROP DATABASE " + quotedName, cn);
				cmd2.ExecuteNonQuery();
				Singleton<PopupWindowDialogService>.Instance.ShowMessage("Database deleted... Restarting now.", "Deleted Database");
				// A restart follows only a successful drop; any failure is shown in a popup
				// instead.
				App.Current.Restart();
			}
			catch (Exception e)
			{
				Singleton<PopupWindowDialogService>.Instance.ShowMessage("ERROR: " + e.Message, "Deleted Database");
			}
		}

		public static void RestartApp()
		{
			App.Current.Restart();
		}
		public static bool Login(string password)
		{
			if (password == AdminPassword)
			{
				LoggedIn = true;
				return true;
			}
			return false;
		}

		public static void Logout()
		{
			if (LoggedIn)
			{
				LoggedIn = false;
			}
		}
		#endregion

		public static void FixDatabase()
		{
		}

		public static string SendZifSocketCommand(ZifSocketCommand command, string comPort = "COM1")
		{

			int baudRate = 115200;
			string response = "";
			var serialPort = new SerialPort(comPort, baudRate);

			try
			{
				serialPort.Open();
				var bytesToSend = command.CommandString;
				serialPort.Write(bytesToSend, 0, bytesToSend.Length);
				Console.WriteLine("Data sent: " + bytesToSend);

				// Read response
				char[] bytesReceived = new char[SERIAL_BUFFER_SIZE];
				// Read returns as soon as some data is available, which may be less than the
				// buffer size.
				int bytesRead = serialPort.Read(bytesReceived, 0, SERIAL_BUFFER_SIZE);
				response = new string(bytesReceived, 0, bytesRead);
				Console.WriteLine("Data Recieved: " + response);
			}
			catch (Exception ex)
			{
				// Errors are only written to the console, and the caller gets the response as it
				// stood.
				Console.WriteLine("Error: " + ex.Message);
			}
			finally
			{
				serialPort.Close();
			}
			return response;
		}
	}
}
