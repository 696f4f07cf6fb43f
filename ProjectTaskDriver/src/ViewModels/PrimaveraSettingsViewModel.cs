/*
 * Holds the Primavera connection settings as WPF dependency properties so that a view can bind to
 * them, loading them from and saving them to a string dictionary. The constructor reads each known
 * key that is present, and ToSettings writes all seven keys back using the same names, with enums
 * stored by their names. Changing DatabaseType runs a change callback that rewrites the
 * DatabaseServerText label, so the label follows the chosen database.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace ProjectTaskDriver.ViewModels
{
	public class PrimaveraSettingsViewModel : DependencyObject
	{
		/// <summary>
		/// Defaults to WindowsAuthentication when the settings dictionary has no AuthenticationType
		/// key.
		/// </summary>
		public static readonly DependencyProperty AuthenticationTypeProperty = DependencyProperty.Register(
		  "AuthenticationType",
		  typeof(PrimaveraAuthenticationType),
		  typeof(PrimaveraSettingsViewModel),
		  new UIPropertyMetadata(PrimaveraAuthenticationType.WindowsAuthentication));

		public PrimaveraAuthenticationType AuthenticationType
		{
			get { return (PrimaveraAuthenticationType)GetValue(AuthenticationTypeProperty); }
			set { SetValue(AuthenticationTypeProperty, value); }
		}

		/// <summary>
		/// The change callback runs only when the value actually changes, so keeping the default
		/// SQLServer never fires it.
		/// </summary>
		public static readonly DependencyProperty DatabaseTypeProperty = DependencyProperty.Register(
		  "DatabaseType",
		  typeof(PrimaveraDatabaseType),
		  typeof(PrimaveraSettingsViewModel),
		  new UIPropertyMetadata(PrimaveraDatabaseType.SQLServer, DatabaseType_PropertyChanged));

		public PrimaveraDatabaseType DatabaseType
		{
			get { return (PrimaveraDatabaseType)GetValue(DatabaseTypeProperty); }
			set { SetValue(DatabaseTypeProperty, value); }
		}

		public static readonly DependencyProperty ServerNameProperty = DependencyProperty.Register(
		  "ServerName",
		  typeof(string),
		  typeof(PrimaveraSettingsViewModel),
		  new UIPropertyMetadata(""));

		public string ServerName
		{
			get { return (string)GetValue(ServerNameProperty); }
			set { SetValue(ServerNameProperty, value); }
		}

		public static readonly DependencyProperty UserNameProperty = DependencyProperty.Register(
		  "UserName",
		  typeof(string),
		  typeof(PrimaveraSettingsViewModel),
		  new UIPropertyMetadata(""));

		public string UserName
		{
			get { return (string)GetValue(UserNameProperty); }
			set { SetValue(UserNameProperty, value); }
		}

		public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(
		  "Password",
		  typeof(string),
		  typeof(PrimaveraSettingsViewModel),
		  new UIPropertyMetadata(""));

		public string Password
		{
			get { return (string)GetValue(PasswordProperty); }
			set { SetValue(PasswordProperty, value); }
		}

		public static readonly DependencyProperty ProjectDatabaseNameProperty = DependencyProperty.Register(
		  "ProjectDatabaseName",
		  typeof(string),
		  typeof(PrimaveraSettingsViewModel),
		  new UIPropertyMetadata(""));

		public string ProjectDatabaseName
		{
			get { return (string)GetValue(ProjectDatabaseNameProperty); }
			set { SetValue(ProjectDatabaseNameProperty, value); }
		}

		public static readonly DependencyProperty PrimaveraUserNameProperty = DependencyProperty.Register(
		  "PrimaveraUserName",
		  typeof(string),
		  typeof(PrimaveraSettingsViewModel),
		  new UIPropertyMetadata(""));

		public string PrimaveraUserName
		{
			get { return (string)GetValue(PrimaveraUserNameProperty); }
			set { SetValue(PrimaveraUserNameProperty, value); }
		}

		/// <summary>
		/// The default matches the SQLServer label, so the text is already right before the
		/// DatabaseType callback has ever run.
		/// </summary>
		public static readonly DependencyProperty DatabaseServerTextProperty = DependencyProperty.Register(
		  "DatabaseServerText",
		  typeof(string),
		  typeof(PrimaveraSettingsViewModel),
		  new UIPropertyMetadata("Database Server Name:"));

		public string DatabaseServerText
		{
			get { return (string)GetValue(DatabaseServerTextProperty); }
			set { SetValue(DatabaseServerTextProperty, value); }
		}

		/// <summary>
		/// Keys that are absent leave their defaults in place. Enum values must be stored by name,
		/// because Enum.Parse throws an ArgumentException for an unknown name. For example, loading
		/// "Oracle" for DatabaseType fires the callback, which sets the label to "Instance Name:".
		/// </summary>
		public PrimaveraSettingsViewModel(Dictionary<string, string> settings)
		{
			String val = "";
			if (settings.TryGetValue("AuthenticationType", out val))
				AuthenticationType = (PrimaveraAuthenticationType)Enum.Parse(typeof(PrimaveraAuthenticationType), val);
			if (settings.TryGetValue("DatabaseType", out val))
				DatabaseType = (PrimaveraDatabaseType)Enum.Parse(typeof(PrimaveraDatabaseType), val);
			if (settings.TryGetValue("ServerName", out val))
				ServerName = val;
			if (settings.TryGetValue("UserName", out val))
				UserName = val;
			if (settings.TryGetValue("Password", out val))
				Password = val;
			if (settings.TryGetValue("ProjectDatabaseName", out val))
				ProjectDatabaseName = val;
			if (settings.TryGetValue("PrimaveraUserName", out val))
				PrimaveraUserName = val;
		}

		/// <summary>
		/// A new dictionary is built on each call and every key is always written, so its output
		/// passes back through the constructor unchanged.
		/// </summary>
		public Dictionary<string, string> ToSettings()
		{
			Dictionary<string, string> settings = new Dictionary<string, string>();
			settings["AuthenticationType"] = AuthenticationType.ToString();
			settings["ServerName"] = ServerName;
			settings["UserName"] = UserName;
			settings["Password"] = Password;
			settings["ProjectDatabaseName"] = ProjectDatabaseName;
			settings["DatabaseType"] = DatabaseType.ToString();
			settings["PrimaveraUserName"] = PrimaveraUserName;
			return settings;
		}

		/// <summary>
		/// The callback is static and shared by all instances, so it passes the change on to the
		/// instance that raised it.
		/// </summary>
		private static void DatabaseType_PropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			PrimaveraSettingsViewModel viewModel = source as PrimaveraSettingsViewModel;
			viewModel.UpdateDatabaseType();
		}

		private void UpdateDatabaseType()
		{
			// Oracle gets "Instance Name:" and any other database type gets "Database Server
			// Name:".
			DatabaseServerText = DatabaseType == PrimaveraDatabaseType.Oracle ? "Instance Name:" : "Database Server Name:";
		}
	}
}
