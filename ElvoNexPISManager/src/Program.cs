using System;
using System.Threading;

namespace ElvoNex.PIS.Manager
{
    /// <summary>
    /// The service's start: reports the SDK in use, then runs one cycle of jobs after another
    /// until the process is stopped.
    /// </summary>
    class Program
    {
        static readonly TimeSpan Pause = TimeSpan.FromSeconds(30);

        static void Main(string[] args)
        {
            Console.WriteLine("SDK: {0}, {1}, version {2}", PISManager.GetSDKType(), PISManager.GetSDKVersionInfo(), PISManager.GetSDKFullVersion());
            while (true)
            {
                RunCycle();
                Thread.Sleep(Pause);
            }
        }

        /// <summary>
        /// Runs every job once; a job that throws is reported and the next one runs.
        /// </summary>
        public static void RunCycle()
        {
            Run("Support check", () => Console.WriteLine("Support status: {0}", ElvoNexManager.Current.CheckPharmacySupport()));
            Run("Terminology sync", () => PISManager.Current.GetMedicationTerminology());
            Run("Drug coding sync", () => UpdateDrugCodingInformation.Current.GetDrugCoding());
            Run("Receive prescriptions by HID", () => PISManager.Current.GetAllPrescriptionByHID());
            Run("Look up active prescription IDs", () => PISManager.Current.GetActivePrescription());
            Run("Send dispensed prescriptions", () => PISManager.Current.SendAllPrescription());
        }

        static void Run(string job, Action action)
        {
            try
            {
                action();
                Console.WriteLine("{0:u} {1}: done", DateTime.Now, job);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0:u} {1} failed: {2}", DateTime.Now, job, ex);
            }
        }
    }
}
