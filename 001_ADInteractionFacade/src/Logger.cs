/*
 * A static file logger. LogException, LogMessage and Log each format a timestamped block and pass
 * it to WriteLog, which appends it to LogDatabasePath. On the first write, and again after
 * ReloadSettings, WriteLog reads a size limit and a status flag from the registry into static
 * fields. When the file is larger than that limit and the status is not "0", the file is moved to
 * a .bkp file and restarted before the append. All of this state is static, so every caller in the
 * process shares it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Microsoft.Win32;

public class Logger
{

	#region private properties
	/// <summary>
	/// When this is empty, LogDatabasePath falls back to a log file under the application base
	/// directory.
	/// </summary>
	private static string _logDatabasePath = "";
	/// <summary>
	/// -1 means the settings are not loaded yet. WriteLog replaces it with the limit in bytes, and
	/// ReloadSettings sets it back to -1.
	/// </summary>
	private static long _logFileMaxLength = -1;
	/// <summary>
	/// Rotation happens only when this differs from "0". A missing registry key or Status value
	/// stores an empty string, which also counts as enabled.
	/// </summary>
	private static string _logFileStatus = "0";
	#endregion

	#region public properties
	public static string LogDatabasePath
	{
		get
		{ 
			string fullPath = String.Empty;
			if (String.IsNullOrEmpty(_logDatabasePath)==true)
			{
				// The log folder must already exist, because StreamWriter does not create missing
				// directories.
				return AppDomain.CurrentDomain.BaseDirectory + @"//log//application.log";
			}
			return _logDatabasePath;
		}
		set { _logDatabasePath = value; }
	}
	#endregion

	#region public methods
	/// <summary>
	/// Logs the exception information
	/// </summary>
	/// <param name="exp">The exception object that has been thrown</param>
	public static void LogException(Exception exp)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("Timestamp : " + DateTime.Now.ToString() + Environment.NewLine);
		if (exp == null)
		{
			sb.Append("Unknown error" + Environment.NewLine);
		}
		else
		{
			// When TargetSite is null, the line reads just "Method : ()".
			sb.Append("Method : " + (exp.TargetSite == null ? "" : exp.TargetSite.DeclaringType.FullName + "." + exp.TargetSite.Name) + "()" + Environment.NewLine);
			sb.Append("Message : " + exp.Message + Environment.NewLine);
			sb.Append("Stack Trace : " + exp.StackTrace + Environment.NewLine);
		}
		sb.Append("------------------------------------------------------------------------------------------" + Environment.NewLine);
		WriteLog(sb.ToString());
	}

	/// <summary>
	/// Appends the message to the database path
	/// </summary>
	/// <param name="message">The message to be appended to the log path</param>
	public static void WriteLog(string message)
	{
		// Settings load lazily: on the first write, and again after ReloadSettings has reset the
		// limit to -1.
		if (_logFileMaxLength == -1)
		{
			RegistryKey regLogFileSettings=null;
			try
			{
				regLogFileSettings = Registry.LocalMachine.OpenSubKey(@"SYSTEM\LogFileSettings\ADRecovery");
				String logFileMaxLength=String.Empty;
				String logFileStatus = String.Empty;
				if (regLogFileSettings != null)
				{
					logFileMaxLength = (string)regLogFileSettings.GetValue("Size");
					logFileStatus = (string)regLogFileSettings.GetValue("Status");
				}
				// The size is in megabytes and defaults to 50, so "50" gives 50 * 1024 * 1024 =
				// 52,428,800 bytes. A non-numeric string, or a non-string registry value that
				// fails the cast above, throws. The empty catch then leaves the limit at -1,
				// rotation is skipped, and the load is tried again on the next write.
				if (String.IsNullOrEmpty(logFileMaxLength))
				{
					logFileMaxLength = "50";
				}
				_logFileMaxLength = Convert.ToInt32(logFileMaxLength) * 1024 * 1024;
				_logFileStatus = logFileStatus;
			}
			catch (Exception exp)
			{
			}
			finally
			{
				// Closed in finally so the key handle is released even when reading or parsing a
				// value fails.
				if (regLogFileSettings != null)	regLogFileSettings.Close();
			}
		}
		// Rotation is considered only when the file exists and the settings have loaded.
		if (File.Exists(LogDatabasePath) == true && !(_logFileMaxLength == -1L))
		{
			FileInfo logFile = new FileInfo(LogDatabasePath);
			if (logFile.Length > _logFileMaxLength && _logFileStatus!="0")
			{
				// The current file is moved aside first; FileMode.Create then starts a new file
				// holding a single space line, and the message is appended after it.
				BackupFile(logFile);
				using (FileStream fs = new FileStream(LogDatabasePath, FileMode.Create))
				{
					using (TextWriter tw = new StreamWriter(fs))
					{
						tw.WriteLine(" ");
					}
				}
			}
		}	
		// Append mode creates the file if it is missing. The message is written exactly as given,
		// with no line break added here.
		using (StreamWriter sw = new StreamWriter(LogDatabasePath, true))
		{
			sw.Write(message);
		}
	}

	/// <summary>
	/// Logs an information/debug message
	/// </summary>
	/// <param name="message">The message to be logged</param>
	/// <param name="method">The method in which the logging code block is in</param>
	public static void LogMessage(string message, System.Reflection.MethodBase method)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("Timestamp : " + DateTime.Now.ToString() + Environment.NewLine);
		System.Reflection.MethodBase callingMethodBase = method;
		if (callingMethodBase != null && callingMethodBase.DeclaringType != null)
			sb.Append("Method : " + callingMethodBase.DeclaringType.FullName + "." + callingMethodBase.Name + "()" + Environment.NewLine);
		sb.Append("Message : " + message + Environment.NewLine);
		sb.Append("------------------------------------------------------------------------------------------" + Environment.NewLine);
		WriteLog(sb.ToString());
	}

	/// <summary>
	/// Logs an information/debug message
	/// </summary>
	/// <param name="message">The message to be logged</param>
	public static void LogMessage(string message)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("Timestamp : " + DateTime.Now.ToString() + Environment.NewLine);
		sb.Append("Message : " + message + Environment.NewLine);
		sb.Append("------------------------------------------------------------------------------------------" + Environment.NewLine);
		WriteLog(sb.ToString());
	}
	/// <summary>
	/// Logs a message at the given level
	/// </summary>
	public static void Log(string message, LoggerLevel level)
	{
		// The enum name becomes the prefix, so LoggerLevel.Info with "disk full" logs the message
		// "Info : disk full".
		LogMessage(level + " : " + message);
	}

	/// <summary>
	/// Makes the next write read the log file settings (Size, Status) again
	/// </summary>
	public static void ReloadSettings()
	{
		// Only the limit is reset. The status keeps its old value until the next load overwrites
		// it.
		_logFileMaxLength = -1;
	}
	#endregion

	#region private methods
	private static void BackupFile(FileInfo file)
	{
		// Only one backup is kept. An existing .bkp file is deleted first because FileInfo.MoveTo
		// throws when the destination already exists.
		string filename = file.FullName + ".bkp";
		if (File.Exists(filename) == true)
		{
			File.Delete(filename);
		}
		file.MoveTo(filename);
	}


	#endregion

}

public enum LoggerLevel
{
	Info
}
