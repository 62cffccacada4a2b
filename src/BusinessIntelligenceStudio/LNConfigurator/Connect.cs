using System;
using Extensibility;
using EnvDTE;
using EnvDTE80;
using log4net;
using Dorveren.VisualStudio.Addin.Framework;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	public class Connect : IDTExtensibility2, IDTCommandTarget
	{
	    private DTE2 _applicationObject;
        private AddIn _addInInstance;
        /// <summary>
        /// Built in OnConnection; stays null when building fails, and Exec and OnDisconnection then
        /// do nothing with it.
        /// </summary>
        private Dorveren.VisualStudio.Addin.Framework.IAddIn lnConfigurationAddIn;

        /// <summary>
        /// Fixed size of the add-in window in pixels: 700 wide, 450 high.
        /// </summary>
        private static readonly System.Drawing.Size AddInPanelSize = new System.Drawing.Size(700, 450);

        private static readonly ILog log = LogManager.GetLogger(typeof(Connect));
        /// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
        public Connect()
		{
		}

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			_applicationObject = (DTE2)application;
			_addInInstance = (AddIn)addInInst;
			if (connectMode == ext_ConnectMode.ext_cm_UISetup)
			{
				object[] contextGUIDS = new object[] { };
				Commands2 commands = (Commands2)_applicationObject.Commands;
				try
				{
					// Registered as "<ProgID>.LNConfigurator", the full name QueryStatus and Exec
					// compare with.
					commands.AddNamedCommand2(_addInInstance, "LNConfigurator", "LNConfigurator",
						"Configures the reports of the solution for ERP LN", true, 59, ref contextGUIDS,
						(int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled,
						(int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
				}
				catch (ArgumentException)
				{
					// The command already exists from an earlier setup.
				}
			}

			// A failure to build the add-in is logged and shown to the user, not passed on to the
			// host.
			try
			{
				lnConfigurationAddIn = new LNConfiguratorAddInBuilder(new TreeMenuAddInFactory { PanelSize = AddInPanelSize })
					.BuildAddIn(_applicationObject, _addInInstance);
			}
			catch (Exception ex)
			{
				log.Error(LNConfiguratorResources.Connect_OnConnection_Unable_to_load_LNConfigurator__, ex);
				System.Windows.Forms.MessageBox.Show(LNConfiguratorResources.Connect_OnConnection_Unable_to_load_LNConfigurator__ + ex.Message);
			}
		}
		
		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
		{
            if (lnConfigurationAddIn != null)
            {
                lnConfigurationAddIn.Disconnect();
            }
		}
		
		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref System.Array custom)
		{
		}
		
		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref System.Array custom)
		{
        }
		
		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref System.Array custom)
		{
		}
		
		/// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated</summary>
		/// <param term='commandName'>The name of the command to determine state for.</param>
		/// <param term='neededText'>Text that is needed for the command.</param>
		/// <param term='status'>The state of the command in the user interface.</param>
		/// <param term='commandText'>Text requested by the neededText parameter.</param>
		/// <seealso class='Exec' />
		public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
		{
			if(neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
			{
				// This full name has to match the command name registered for the add-in, or the
				// command is never enabled or run.
				if(commandName == "Dorveren.BusinessIntelligenceStudio.LNConfigurator.Connect.LNConfigurator")
				{
					// Sets the command both supported and enabled, so it is always available.
					status = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
					return;
				}
			}
		}

		/// <summary>Implements the Exec method of the IDTCommandTarget interface. This is called when the command is invoked.</summary>
		/// <param term='commandName'>The name of the command to execute.</param>
		/// <param term='executeOption'>Describes how the command should be run.</param>
		/// <param term='varIn'>Parameters passed from the caller to the command handler.</param>
		/// <param term='varOut'>Parameters passed from the command handler to the caller.</param>
		/// <param term='handled'>Informs the caller if the command was handled or not.</param>
		/// <seealso class='Exec' />
		public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
		{
			// Reports the command as unhandled unless it is this add-in's own command run with the
			// default option.
			handled = false;
			if(executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
				if(commandName == "Dorveren.BusinessIntelligenceStudio.LNConfigurator.Connect.LNConfigurator")
				{
                    if (lnConfigurationAddIn != null)
                    {
                        // A failure to open the window is logged and shown to the user, not passed
                        // on to the host.
                        try
                        {
                            lnConfigurationAddIn.Show();
                        }
                        catch(Exception ex)
                        {
                            log.Error(LNConfiguratorResources.Connect_Exec_Unable_to_start_LNConfigurator__, ex);
                            System.Windows.Forms.MessageBox.Show(LNConfiguratorResources.Connect_Exec_Unable_to_start_LNConfigurator__ + ex.Message);
                        }
                        
                    }
					// The command counts as handled even when the window failed to open or the
					// add-in was never created.
					handled = true;
					return;
				}
			}
		}
		
	}
}
