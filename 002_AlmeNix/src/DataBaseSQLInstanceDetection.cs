/*
 * Checks that the local database service for a given instance name is running, and starts it if it
 * is stopped. DetectSQLExpressInstanceIsRunning scans the installed Windows services for the
 * instance name and reads the status of the first match. It then reports the service as running,
 * tries to start it, or gives up. The out message explains any false result and stays empty on
 * success, and each step is written to Konstante.loggerAlmeNix at debug level. DataGridViewNoEnter
 * overrides three key hooks so that Enter keeps the current cell instead of moving down a row.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;

namespace AlmeNix
{
    public class DataBaseSQLInstanceDetection
    {
        /// <summary>
        /// Returns true if the service is running or starts within a minute. Returns false when no
        /// service is found, when starting fails, or when the service is in any other state.
        /// </summary>
        public static bool DetectSQLExpressInstanceIsRunning(string serviceName, out string message)
        {
            message = "";
            // With serviceName SQLEXPRESS the pattern becomes MSSQL$SQLEXPRESS.
            string sqlExpressInstanceNamedPATTERN = "MSSQL$" + serviceName;
            Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Service name: " + serviceName);
            Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Service name (my): " + sqlExpressInstanceNamedPATTERN);

            ServiceController[] services = ServiceController.GetServices();

            ServiceController sqlExpressInstanceNamedService = null;

            
            Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Comparing by " + sqlExpressInstanceNamedPATTERN);
            foreach (ServiceController sc in services)
            {
                // Matching is a case-insensitive substring test, and the first hit in GetServices
                // order wins.
                if (sc.ServiceName.ToUpper().Contains(sqlExpressInstanceNamedPATTERN.ToUpper())) 
                {
                    Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Service name contains: " + sc.ServiceName);
                    sqlExpressInstanceNamedService = sc;
                    break;
                }
                else
                    Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Service name does not contains: " + sc.ServiceName);
            }

            // The fallback drops the prefix, so any service whose name merely contains the
            // instance name can match, again taking the first in list order.
            if (sqlExpressInstanceNamedService == null)
            {
                Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Service name not found, comparing only by : " + serviceName);

                foreach (ServiceController sc in services)
                {
                    if (sc.ServiceName.ToUpper().Contains(serviceName.ToUpper()))
                    {
                        Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Service name contains: " + sc.ServiceName);
                        sqlExpressInstanceNamedService = sc;
                        break;
                    }
                    else
                        Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Service name does not contains: " + sc.ServiceName);
                }
            }

            // This lookup by exact name only feeds the debug log; its result plays no part in what
            // is returned.
            try
            {
                ServiceController sc2 = new ServiceController(sqlExpressInstanceNamedPATTERN);
                Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Trying to fetch by name: " + sqlExpressInstanceNamedPATTERN);
                Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Trying to fetch by name... status =  " + sc2.Status.ToString());
            }
            catch (Exception e)
            {
                Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Trying to fetch by name Service " + sqlExpressInstanceNamedPATTERN + " not found. It is probably not installed. [exception=" + e.Message + "]");
            }

            string value;
            try
            {
                // If neither scan found a service, the variable is null here. The exception this
                // raises becomes the not-found message and a false result.
                value = sqlExpressInstanceNamedService.Status.ToString();

            }
            catch (Exception e)
            {
                message = "Service " + sqlExpressInstanceNamedPATTERN + " not found. It is probably not installed. [exception=" + e.Message + "]";
                Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): " + message);
                return false;
            }
            Konstante.loggerAlmeNix.Debug("Service status : " + value);
            // A running service returns true at once and is not touched.
            if (sqlExpressInstanceNamedService.Status.Equals(ServiceControllerStatus.Running))
            {
                return true;
            }
            else if (sqlExpressInstanceNamedService.Status.Equals(ServiceControllerStatus.Stopped) | sqlExpressInstanceNamedService.Status.Equals(ServiceControllerStatus.StopPending))
            {

                // Only Stopped and StopPending lead here. Any error from Start or from the wait is
                // caught and reported through message.
                try
                {
                    Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): Starting the service...");
                    sqlExpressInstanceNamedService.Start();

                    // A service that falls back to stopped never reaches running, so the wait
                    // ends after a minute with a TimeoutException, caught below.
                    sqlExpressInstanceNamedService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                    Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): The service is now " + sqlExpressInstanceNamedService.Status.ToString());
                    return true;
                }
                catch (Exception ex)
                {
                    message = "Error in starting the service: " + ex.Message;
                    Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): " + message);
                    return false;
                }
            }
            // Reached for every remaining state, such as Paused, StartPending or PausePending.
            message = "Unknown error service: " + sqlExpressInstanceNamedPATTERN;
            Konstante.loggerAlmeNix.Debug("DetectSQLExpressInstanceIsRunning(): " + message);
            return false;
        }
    }

    public class DataGridViewNoEnter : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Tests KeyCode, so Enter with any modifier is refused here. Returning false tells the
        /// grid its own key navigation did not process the key.
        /// </summary>
        protected override bool ProcessDataGridViewKey(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                return false;
            }
            // Delegate everything else to the base class 
            return base.ProcessDataGridViewKey(e);
        }

        /// <summary>
        /// Compares the full key data, so only a plain Enter is taken; Shift+Enter and other keys
        /// go to the base class.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                // Without a current cell, for example in an empty grid, Enter is just consumed.
                if (this.CurrentCell == null)
                    return true;
                int ci = this.CurrentCell.ColumnIndex;
                int ri = this.CurrentCell.RowIndex;
                // Assigning the current cell to itself keeps the focus where it was. Returning
                // true marks the key as handled, so the grid does not move to the next row.
                this.CurrentCell = this[ci, ri];
                return true;
            }


            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Same handling on the key-down path. Handled is set before the base call, so the base
            // processing and any KeyDown handlers see the key as already dealt with.
            if (e.KeyData == Keys.Return && this.CurrentCell != null)
            {
                int ci = this.CurrentCell.ColumnIndex;
                int ri = this.CurrentCell.RowIndex;
                this.CurrentCell = this[ci, ri];
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

    }
}
