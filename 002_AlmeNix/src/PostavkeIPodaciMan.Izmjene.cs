/*
 * Decides which numbered update routines (izmjene2503 up to izmjene2718) to run, based on the
 * version text stored in the VERZIJA row of the PROGRAM table. It first reads that row into the
 * shared field PodaciOTvrtci.proslaVerzijaPrograma, keeping whichever of the stored and
 * already-held values is higher. It returns early when that value matches
 * Konstante.getVersionInfo(). Otherwise it walks the steps in ascending order. Before each step it
 * reads the row again, removes the dots and parses the rest as an integer. A step runs only when
 * that integer is below the step's number.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace AlmeNix
{
    public partial class PostavkeIPodaciMan
    {
        public void izmjene()
        {
            int privremena = 0;
            // Holds the running program's version in the same dot-stripped integer form; it is
            // only used in the equality test further down.
            int privremena2 = 0;
            // A failed query, a table with no rows, or a non-numeric version in the comparison
            // below all end in the catch, which puts a fixed fallback into the shared field.
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                // Row 0, column 0 is the PODATAK value of the first row returned; an empty result
                // makes Rows[0] throw, and the catch handles that.
                string proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
                // An empty or null shared field means no version is held yet, so the database
                // value is taken as is in the else branch.
                if (!string.IsNullOrEmpty(PodaciOTvrtci.proslaVerzijaPrograma))
                {
                    if (Convert.ToInt32(proslaVerzijaPrograma.Replace(".", "")) > Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", "")))
                    {
                        PodaciOTvrtci.proslaVerzijaPrograma = proslaVerzijaPrograma;
                    }
                }
                else
                {
                    PodaciOTvrtci.proslaVerzijaPrograma = proslaVerzijaPrograma;
                }
            }
            catch (Exception)
            {
                // Used when the read or the numeric comparison above throws. It stands for 2646 in
                // the integer comparisons below.
                PodaciOTvrtci.proslaVerzijaPrograma = "2.6.4.6";
            }

            // An exact string match with the program's version ends the method before any further
            // database reads or update steps.
            if (PodaciOTvrtci.proslaVerzijaPrograma == Konstante.getVersionInfo())
            {
                // Nothing below runs on this path, so the shared field keeps the value chosen
                // above.
                return;
            }

            // Unlike the earlier comparison, this Convert.ToInt32 call is outside any try block. A
            // version string that still holds non-digit characters after its dots are removed, or
            // whose digits exceed the int range, throws out of the method here.
            privremena2 = Convert.ToInt32(Konstante.getVersionInfo().Replace(".", ""));
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena == privremena2)
            {
                return;
            }

            // Reads the stored version again, this time without the higher-of-two rule. From here
            // on, each threshold test works only on what the PROGRAM table currently holds.
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                // "0" parses to 0, which is below every threshold in this method. So whenever a
                // read fails, the step that follows it runs.
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            // The same parse is repeated before every step. If the database value is non-numeric
            // once its dots are removed, the exception from this line propagates and ends the
            // sequence.
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2503)
            {
                izmjene2503();
            }
            // The table is read again after the previous step, so if that step has written a new
            // VERZIJA value, this comparison sees it and not the value read before the step.
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2503, for example left by a database already at that level, is below 2504,
            // so izmjene2504 runs. A stored 2504 or higher skips it.
            if (privremena < 2504)
            {
                izmjene2504();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2504 is below 2505, so izmjene2505 runs. At 2505 this step and every
            // earlier one are skipped.
            if (privremena < 2505)
            {
                izmjene2505();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2505 leads into izmjene2506. At 2506 or higher the checks continue with the
            // 2509 threshold.
            if (privremena < 2506)
            {
                izmjene2506();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // There are no steps numbered 2507 or 2508, so a stored 2507 skips everything up to
            // here. It then runs izmjene2509, because 2507 < 2509.
            if (privremena < 2509)
            {
                izmjene2509();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // The threshold jumps from 2509 to 2514. A stored value of 2509 through 2513 runs
            // izmjene2514 as the first step that applies.
            if (privremena < 2514)
            {
                izmjene2514();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2514 gives 2514 < 2515, so izmjene2515 runs. A stored 2515 continues to the
            // 2516 check without calling it.
            if (privremena < 2515)
            {
                izmjene2515();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2516)
            {
                izmjene2516();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values 2516, 2517 and 2518 all run izmjene2519. There are no 2517 or 2518
            // steps between them.
            if (privremena < 2519)
            {
                izmjene2519();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2519 runs izmjene2520. A stored 2520 or higher moves on to the 2521 check.
            if (privremena < 2520)
            {
                izmjene2520();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2520 gives 2520 < 2521, so izmjene2521 runs.
            if (privremena < 2521)
            {
                izmjene2521();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // With no 2522 step, a stored 2521 or 2522 makes izmjene2523 the next routine called.
            if (privremena < 2523)
            {
                izmjene2523();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2523 or 2524 runs izmjene2525. At 2525 it is skipped.
            if (privremena < 2525)
            {
                izmjene2525();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values from 2525 through 2527 run izmjene2528, the next numbered step.
            if (privremena < 2528)
            {
                izmjene2528();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2528, 2529 or 2530 is below 2531, so izmjene2531 runs.
            if (privremena < 2531)
            {
                izmjene2531();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2531 or 2532 runs izmjene2533. A stored 2533 skips it.
            if (privremena < 2533)
            {
                izmjene2533();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2533 gives 2533 < 2534, so izmjene2534 runs.
            if (privremena < 2534)
            {
                izmjene2534();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2535)
            {
                izmjene2535();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2535 runs izmjene2536. A stored 2536 or more moves on to the 2539 test.
            if (privremena < 2536)
            {
                izmjene2536();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values 2536 through 2538 all run izmjene2539, because nothing is numbered in
            // between.
            if (privremena < 2539)
            {
                izmjene2539();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // The gap from 2539 to 2544 means a stored 2539 to 2543 reaches izmjene2544 as its
            // next step.
            if (privremena < 2544)
            {
                izmjene2544();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2544 gives 2544 < 2545, so izmjene2545 runs.
            if (privremena < 2545)
            {
                izmjene2545();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2545 or 2546 runs izmjene2547. At 2547 it is skipped.
            if (privremena < 2547)
            {
                izmjene2547();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2547 runs izmjene2548. A stored 2548 continues to the 2550 test.
            if (privremena < 2548)
            {
                izmjene2548();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2548 or 2549 is below 2550, so izmjene2550 runs.
            if (privremena < 2550)
            {
                izmjene2550();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values 2550 through 2552 run izmjene2553.
            if (privremena < 2553)
            {
                izmjene2553();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2554)
            {
                izmjene2554();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2554 or 2555 runs izmjene2556. A stored 2556 skips it.
            if (privremena < 2556)
            {
                izmjene2556();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored value from 2556 to 2558 runs izmjene2559.
            if (privremena < 2559)
            {
                izmjene2559();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2559 gives 2559 < 2560, so izmjene2560 runs.
            if (privremena < 2560)
            {
                izmjene2560();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2560 runs izmjene2561. A stored 2561 or above moves on.
            if (privremena < 2561)
            {
                izmjene2561();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2561 gives 2561 < 2562, so izmjene2562 runs.
            if (privremena < 2562)
            {
                izmjene2562();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // The threshold jumps from 2562 to 2569. Any stored value from 2562 through 2568 calls
            // izmjene2569 next.
            if (privremena < 2569)
            {
                izmjene2569();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2569 gives 2569 < 2570, so izmjene2570 runs.
            if (privremena < 2570)
            {
                izmjene2570();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values 2570 through 2575 skip straight to izmjene2576. There are no 2571 to
            // 2575 steps.
            if (privremena < 2576)
            {
                izmjene2576();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2576 or 2577 runs izmjene2578.
            if (privremena < 2578)
            {
                izmjene2578();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2578 gives 2578 < 2579, so izmjene2579 runs.
            if (privremena < 2579)
            {
                izmjene2579();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored value from 2579 to 2581 runs izmjene2582.
            if (privremena < 2582)
            {
                izmjene2582();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2582 through 2585 is below 2586, so izmjene2586 runs.
            if (privremena < 2586)
            {
                izmjene2586();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2587)
            {
                izmjene2587();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2587 or 2588 runs izmjene2589. A stored 2589 skips it.
            if (privremena < 2589)
            {
                izmjene2589();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2589 gives 2589 < 2590, so izmjene2590 runs.
            if (privremena < 2590)
            {
                izmjene2590();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2590 runs izmjene2591. At 2591 the next test is against 2595.
            if (privremena < 2591)
            {
                izmjene2591();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values 2591 through 2594 run izmjene2595.
            if (privremena < 2595)
            {
                izmjene2595();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2595 gives 2595 < 2596, so izmjene2596 runs.
            if (privremena < 2596)
            {
                izmjene2596();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2596 runs izmjene2597. A stored 2597 or higher skips it.
            if (privremena < 2597)
            {
                izmjene2597();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2597 gives 2597 < 2598, so izmjene2598 runs.
            if (privremena < 2598)
            {
                izmjene2598();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2598 runs izmjene2599. A stored 2599 goes on to the 2604 check.
            if (privremena < 2599)
            {
                izmjene2599();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // There are no 2600 to 2603 steps, so a stored 2599 through 2603 calls izmjene2604
            // next.
            if (privremena < 2604)
            {
                izmjene2604();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2604 or 2605 runs izmjene2606.
            if (privremena < 2606)
            {
                izmjene2606();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2607)
            {
                izmjene2607();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2607 or 2608 runs izmjene2609. A stored 2609 skips it.
            if (privremena < 2609)
            {
                izmjene2609();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2609 or 2610 runs izmjene2611.
            if (privremena < 2611)
            {
                izmjene2611();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values 2611 through 2615 all run izmjene2616, the next numbered step.
            if (privremena < 2616)
            {
                izmjene2616();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2616, 2617 or 2618 is below 2619, so izmjene2619 runs.
            if (privremena < 2619)
            {
                izmjene2619();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored value from 2619 to 2622 runs izmjene2623.
            if (privremena < 2623)
            {
                izmjene2623();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2623 through 2625 runs izmjene2626.
            if (privremena < 2626)
            {
                izmjene2626();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2626 gives 2626 < 2627, so izmjene2627 runs.
            if (privremena < 2627)
            {
                izmjene2627();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2627 or 2628 runs izmjene2629. A stored 2629 moves on to the 2630 test.
            if (privremena < 2629)
            {
                izmjene2629();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2629 gives 2629 < 2630, so izmjene2630 runs.
            if (privremena < 2630)
            {
                izmjene2630();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2630 runs izmjene2631. A stored 2631 skips it.
            if (privremena < 2631)
            {
                izmjene2631();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2631, 2632 or 2633 runs izmjene2634.
            if (privremena < 2634)
            {
                izmjene2634();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2634 or 2635 runs izmjene2636.
            if (privremena < 2636)
            {
                izmjene2636();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2636 or 2637 is below 2638, so izmjene2638 runs.
            if (privremena < 2638)
            {
                izmjene2638();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2638 gives 2638 < 2639, so izmjene2639 runs.
            if (privremena < 2639)
            {
                izmjene2639();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2639 runs izmjene2640. A stored 2640 or higher skips it.
            if (privremena < 2640)
            {
                izmjene2640();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2641)
            {
                izmjene2641();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values 2641 through 2643 run izmjene2644.
            if (privremena < 2644)
            {
                izmjene2644();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2644 gives 2644 < 2645, so izmjene2645 runs.
            if (privremena < 2645)
            {
                izmjene2645();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2646)
            {
                izmjene2646();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2646 gives 2646 < 2647, so izmjene2647 runs.
            if (privremena < 2647)
            {
                izmjene2647();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2647 through 2650 runs izmjene2651.
            if (privremena < 2651)
            {
                izmjene2651();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2651 gives 2651 < 2652, so izmjene2652 runs.
            if (privremena < 2652)
            {
                izmjene2652();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2652 runs izmjene2653. At 2653 the method goes on to the 2655 test.
            if (privremena < 2653)
            {
                izmjene2653();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2653 or 2654 runs izmjene2655.
            if (privremena < 2655)
            {
                izmjene2655();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored value from 2655 to 2657 is below 2658, so izmjene2658 runs.
            if (privremena < 2658)
            {
                izmjene2658();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2658 gives 2658 < 2659, so izmjene2659 runs.
            if (privremena < 2659)
            {
                izmjene2659();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2659 or 2660 runs izmjene2661.
            if (privremena < 2661)
            {
                izmjene2661();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2661 gives 2661 < 2662, so izmjene2662 runs.
            if (privremena < 2662)
            {
                izmjene2662();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2663)
            {
                izmjene2663();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2663 runs izmjene2664. A stored 2664 skips it.
            if (privremena < 2664)
            {
                izmjene2664();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2664 gives 2664 < 2665, so izmjene2665 runs.
            if (privremena < 2665)
            {
                izmjene2665();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2665 or 2666 runs izmjene2667.
            if (privremena < 2667)
            {
                izmjene2667();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored value from 2667 to 2669 runs izmjene2670.
            if (privremena < 2670)
            {
                izmjene2670();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2670 gives 2670 < 2671, so izmjene2671 runs.
            if (privremena < 2671)
            {
                izmjene2671();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2671 runs izmjene2672. A stored 2672 or higher moves on.
            if (privremena < 2672)
            {
                izmjene2672();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2672 gives 2672 < 2673, so izmjene2673 runs.
            if (privremena < 2673)
            {
                izmjene2673();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2673 runs izmjene2674.
            if (privremena < 2674)
            {
                izmjene2674();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2674 gives 2674 < 2675, so izmjene2675 runs.
            if (privremena < 2675)
            {
                izmjene2675();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            // This read directly follows the one above, with no comparison between them. Only its
            // result, or "0" if it throws, reaches the 2676 test.
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2675 gives 2675 < 2676, so izmjene2676 runs. A stored 2676 continues to the
            // 2678 check.
            if (privremena < 2676)
            {
                izmjene2676();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2676 or 2677 runs izmjene2678.
            if (privremena < 2678)
            {
                izmjene2678();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2678 gives 2678 < 2679, so izmjene2679 runs.
            if (privremena < 2679)
            {
                izmjene2679();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2679 runs izmjene2680. A stored 2680 skips it.
            if (privremena < 2680)
            {
                izmjene2680();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // Stored values 2680 through 2682 run izmjene2683.
            if (privremena < 2683)
            {
                izmjene2683();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2684)
            {
                izmjene2684();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2684 runs izmjene2685.
            if (privremena < 2685)
            {
                izmjene2685();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2685 or 2686 is below 2687, so izmjene2687 runs.
            if (privremena < 2687)
            {
                izmjene2687();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2687 or 2688 runs izmjene2689.
            if (privremena < 2689)
            {
                izmjene2689();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2689 gives 2689 < 2690, so izmjene2690 runs.
            if (privremena < 2690)
            {
                izmjene2690();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2690 or 2691 runs izmjene2692.
            if (privremena < 2692)
            {
                izmjene2692();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2692 or 2693 runs izmjene2694.
            if (privremena < 2694)
            {
                izmjene2694();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2694 gives 2694 < 2695, so izmjene2695 runs.
            if (privremena < 2695)
            {
                izmjene2695();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2695 or 2696 runs izmjene2697. A stored 2697 goes on to the 2705 test.
            if (privremena < 2697)
            {
                izmjene2697();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // There are no steps from 2698 to 2704, so any stored value in 2697 through 2704 calls
            // izmjene2705 next.
            if (privremena < 2705)
            {
                izmjene2705();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2705 or 2706 runs izmjene2707.
            if (privremena < 2707)
            {
                izmjene2707();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            if (privremena < 2708)
            {
                izmjene2708();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2708 or 2709 runs izmjene2710.
            if (privremena < 2710)
            {
                izmjene2710();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2710 gives 2710 < 2711, so izmjene2711 runs.
            if (privremena < 2711)
            {
                izmjene2711();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2711 or 2712 runs izmjene2713.
            if (privremena < 2713)
            {
                izmjene2713();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // A stored 2713 gives 2713 < 2714, so izmjene2714 runs.
            if (privremena < 2714)
            {
                izmjene2714();
            }
            try
            {
                string sqlQuery1 = "select PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'";
                DataTable dt1 = DataManager.ExecuteQueryThrowException(Konstante.connString, sqlQuery1, "PROGRAM");
                PodaciOTvrtci.proslaVerzijaPrograma = dt1.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                PodaciOTvrtci.proslaVerzijaPrograma = "0";
            }
            privremena = Convert.ToInt32(PodaciOTvrtci.proslaVerzijaPrograma.Replace(".", ""));
            // This is the last step. A stored 2714 through 2717 runs izmjene2718. A stored value
            // above the program's own, for example 2720 against a program at 2718, gets past both
            // early returns but is below no threshold. In that case no step runs, although the
            // table is still read before every test.
            if (privremena < 2718)
            {
                izmjene2718();
            }
        }
    }
}
