/*
 * Fits a CFM airflow model to tabulated fan RPM observations by linear least squares and reports
 * the coefficients in 12-bit fixed point. The constructor copies an AirflowCalculator grid into
 * observed CFM values and per-zone RPM values divided by 4096. runLAPACK_GELS builds a design
 * matrix of a constant, each zone's RPM and, in the correlated form, each pairwise zone product.
 * It solves the system with LAPACKE dgelsd and maps the solution into a 22-slot coefficient
 * layout. FormulaVariablesCreator evaluates terms from its static rpms list, which fitting and
 * evaluation overwrite, so these steps must not interleave. Result evaluates the model and its
 * percentage errors against the stored observations.
 */
using mkl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VolumetricAirflow
{
    /// <summary>
    /// Each instance works on the grid snapshot taken in its constructor; every runLAPACK_GELS call
    /// refits from that copy.
    /// </summary>
    class LeastSquaresFitting_GELS
    {
        #region E_LAPACK_MATRIX_LAYOUT
        /// <summary>
        /// Row-major layout stores each observation's terms contiguously, which is why the leading
        /// dimension passed to dgelsd is the coefficient count.
        /// </summary>
        private const int LAPACK_ROW_MAJOR = 101;
        private const int LAPACK_COL_MAJOR = 102;
        #endregion

        #region Fixed point constants
        /// <summary>
        /// A nonzero coefficient whose fixed-point magnitude falls below this, meaning it rounds to
        /// 0, counts as too small.
        /// </summary>
        private const int FIXED_INT_MIN_VALUE = 1; // precision for 12 bit decimal places
        private const int FIXED_INT_PRECISION = 12;
        /// <summary>
        /// Scale between real values and fixed-point integers: 1.0 maps to 4096, and one unit is
        /// 0.000244140625.
        /// </summary>
        private const double INPUT_DATA_DIVISOR = 4096.0; // 2^(FIXED_INT_PRECISION)
        #endregion

        /// <summary>
        /// Not readonly, because generateFunctionValues resets it to the term count of the current
        /// fit. It therefore reflects the last fit run, which is pwm_zones+1 after a linear fit.
        /// </summary>
        private int coefficients_count;
        private readonly int observations_count;
        private readonly int pwm_zones;
        /// <summary>
        /// Right-hand side passed to dgelsd. It is sized to the larger of the row and term counts
        /// because the solver writes n solution values into its first n entries. For example, 5
        /// rows and 7 terms give a length of 7.
        /// </summary>
        private double[] observed_cfm_vector;
        /// <summary>
        /// Unchanged copy of the observed CFM values. Refits and error calculations read it because
        /// the solver overwrites observed_cfm_vector.
        /// </summary>
        private double[] observed_buffer;
        /// <summary>
        /// Observations × pwm_zones array in row-major order; row i occupies indices i*pwm_zones
        /// through i*pwm_zones+pwm_zones-1.
        /// </summary>
        private double[] rpm_values_matrix;
        /// <summary>
        /// Design matrix of observations × coefficients_count in row-major order. dgelsd overwrites
        /// it, so it is rebuilt for every fit.
        /// </summary>
        private double[] function_variables_matrix;


        #region Private round helpers

        /// <summary>
        /// Int32.MinValue has no positive counterpart in int, so it maps to Int32.MaxValue instead
        /// of being negated, which would wrap back to MinValue.
        /// </summary>
        private static int Abs(int val)
        {
            if (val == Int32.MinValue)
            {
                return Int32.MaxValue;
            }

            return (val < 0) ? -val : val;
        }

        /// <summary>
        /// Scales by 4096 and uses Math.Round's default round-half-to-even mode. A scaled 1.5
        /// becomes 2 and a scaled 2.5 also becomes 2; 0.25 becomes 1024.
        /// </summary>
        private static int ToFixedInt(double val)
        {
            val *= LeastSquaresFitting_GELS.INPUT_DATA_DIVISOR;
            val = Math.Round(val);

            return (int)val;
        }

        /// <summary>
        /// Inverse of ToFixedInt without rounding: 1024 gives back 0.25.
        /// </summary>
        private static double FromFixedInt(int fint)
        {
            double val = (double)fint;
            val /= LeastSquaresFitting_GELS.INPUT_DATA_DIVISOR;

            return val;
        }

        /// <summary>
        /// Snaps a value to the nearest 1/4096 step. For example, 0.0001 becomes 0, while 0.0003
        /// scales to 1.2288 and becomes 1/4096.
        /// </summary>
        private static double RoundToFixedInt(double val)
        {
            int fint = LeastSquaresFitting_GELS.ToFixedInt(val);
            return LeastSquaresFitting_GELS.FromFixedInt(fint);
        }

        #endregion

        #region Constructor, initialization

        /// <summary>
        /// Sizes every buffer from the calculator's zone and row counts before readData writes into
        /// them by index. coefficients_count starts at the correlated term count.
        /// </summary>
        public LeastSquaresFitting_GELS(AirflowCalculator calculator)
        {
            this.pwm_zones = calculator.getNumberOfPwmZones();
            // A negative row count becomes 0, which leaves the buffers empty and nothing to fit.
            this.observations_count = calculator.getInputGridRowsCount() > 0 ? calculator.getInputGridRowsCount() : 0;

            // Correlated term count is 1 + n(n+1)/2, for example 7 for 3 zones; it can make
            // observed_cfm_vector longer than the row count.
            this.coefficients_count = LeastSquaresFitting_GELS.FormulaVariablesCreator.getCoeffCount(pwm_zones);
            this.observed_cfm_vector = new Double[Math.Max(observations_count, coefficients_count)]; // b_vector
            this.observed_buffer = new Double[observations_count];         // original cfm values, used for error calculation
            this.rpm_values_matrix = new Double[observations_count * pwm_zones];  // x_vector for funcion value calculation

            this.readData(calculator);
        }

        /// <summary>
        /// Copies grid rows that contain data, in grid order, into the buffers, up to
        /// observations_count rows. Rows without data are skipped and do not use up an index.
        /// Conversion failures are rethrown with column and row details and abort construction.
        /// </summary>
        private void readData(AirflowCalculator calculator)
        {
            DataGridView inputGrid = calculator.getInputGridView();
            int obs_row_id = 0; // increases only for valid observation rows
            int zone, rpm_row_index;
            string column;

            foreach (DataGridViewRow row in inputGrid.Rows)
            {
                // Data rows beyond observations_count are ignored so the fixed-size arrays are not
                // overrun.
                if (calculator.IsAnyDataInRow(row) && obs_row_id < this.observations_count)
                {
                    zone = 0;
                    rpm_row_index = 0;

                    // Probes columns RPM0 to RPM5. rpm_row_index advances only for columns that
                    // exist, so present columns are packed into the row's first slots. For
                    // example, with only RPM0 and RPM2 present and pwm_zones 2, they land in slots
                    // 0 and 1.
                    while (zone < 6)
                    {
                        column = "CFM";
                        try
                        {
                            observed_cfm_vector[obs_row_id] = Convert.ToDouble(row.Cells[column].Value);
                        }
                        catch (FormatException) { throwFormatException(row, column); }
                        catch (InvalidCastException) { throwInvalidCastException(obs_row_id, row, column); }

                        column = "RPM" + zone;
                        try
                        {
                            if (inputGrid.Columns.Contains(column))
                            {
                                this.rpm_values_matrix[obs_row_id * pwm_zones + rpm_row_index] = Convert.ToDouble(row.Cells[column].Value);
                                rpm_row_index++;
                            }
                        }
                        catch (FormatException) { throwFormatException(row, column); }
                        catch (InvalidCastException) { throwInvalidCastException(obs_row_id, row, column); }

                        zone++;
                    }

                    obs_row_id++;
                }
            }

            //data input needs to be divided by 4.096.0 accrding to IP64_SPP_NodeManager
            for (int i = 0; i < rpm_values_matrix.Length; i++)
                rpm_values_matrix[i] /= LeastSquaresFitting_GELS.INPUT_DATA_DIVISOR;

            // Only observations_count entries are copied, so any extra slots of
            // observed_cfm_vector stay out of the buffer.
            Array.Copy(observed_cfm_vector, observed_buffer, observations_count);
        }

        /// <summary>
        /// Rebuilds the design matrix for one fit. For each observation, rpms is loaded with that
        /// row's zone values, one term per coefficient is evaluated, and rpms is cleared again.
        /// With 3 zones, the correlated form gives 7 columns and the linear form gives 4.
        /// </summary>
        private void generateFunctionValues(int pwmZones, bool corellationEnabled)
        {
            // Clears leftovers from an earlier fit or from the zone mask in runLAPACK_GELS. This
            // is required because row values are appended and the term functions index rpms from
            // position 0.
            LeastSquaresFitting_GELS.FormulaVariablesCreator.rpms.Clear();

            if (corellationEnabled)
            {
                coefficients_count = LeastSquaresFitting_GELS.FormulaVariablesCreator.getCoeffCount(pwmZones);
            }
            else
            {
                coefficients_count = pwmZones + 1;
            }

            // Allocated fresh for each fit because the previous dgelsd call overwrote the old
            // matrix and the column count may differ.
            function_variables_matrix = new Double[observations_count * coefficients_count];

            for (int i = 0; i < observations_count; i++)
            {
                for (int j = 0; j < pwmZones; j++)
                {
                    LeastSquaresFitting_GELS.FormulaVariablesCreator.rpms.Add(rpm_values_matrix[i * pwmZones + j]);
                }

                // Term j follows the solver's column order, so entry j of the solution belongs to
                // term j.
                for (int j = 0; j < coefficients_count; j++)
                {
                    if(corellationEnabled)
                    {
                        function_variables_matrix[i * coefficients_count + j] = LeastSquaresFitting_GELS.FormulaVariablesCreator.getFormulaVar(j);
                    } else
                    {
                        function_variables_matrix[i * coefficients_count + j] = LeastSquaresFitting_GELS.FormulaVariablesCreator.getFormulaVarNoCorrellation(j);
                    }
                }

                LeastSquaresFitting_GELS.FormulaVariablesCreator.rpms.Clear();
            }
        }

        #endregion

        #region Calculation & Error computing

        /// <summary>
        /// True for a coefficient that is nonzero yet rounds to fixed-point 0. For example, 0.0001
        /// scales to 0.41, rounds to 0 and is flagged, while 0.0002 scales to 0.82, rounds to 1 and
        /// passes. An exact 0.0 is never flagged.
        /// </summary>
        private bool CoeffIsToSmall(double coeff)
        {
            int fint = LeastSquaresFitting_GELS.ToFixedInt(coeff);

            return !coeff.Equals(0.0) && LeastSquaresFitting_GELS.Abs(fint) < FIXED_INT_MIN_VALUE;
        }

        /// <summary>
        /// Evaluates the correlated formula for each stored observation using the first
        /// getCoeffCount(pwm_zones) entries of coeffs. Those entries must follow the 22-slot layout
        /// that runLAPACK_GELS returns; linear fits fit this layout because their product slots
        /// hold 0.
        /// </summary>
        private IList<double> GetModelCFM(IList<double> coeffs)
        {
            List<double> model_cfm_values = new List<double>();
            int cmax = FormulaVariablesCreator.getCoeffCount(this.pwm_zones);

            for (int i = 0; i < observations_count; i++)
            {
                double model_cfm = 0;
                // Replaces rpms with this observation's zone values so getFormulaVar reads them by
                // zone index.
                LeastSquaresFitting_GELS.FormulaVariablesCreator.rpms = rpm_values_matrix.Skip(i * pwm_zones).Take(pwm_zones).ToList();

                for (int c = 0; c < cmax; c++)
                {
                    double fv = LeastSquaresFitting_GELS.FormulaVariablesCreator.getFormulaVar(c);
                    model_cfm += coeffs[c] * fv;
                }

                model_cfm_values.Add(model_cfm);
            }

            LeastSquaresFitting_GELS.FormulaVariablesCreator.rpms.Clear();
            return model_cfm_values;
        }

        /// <summary>
        /// Sum of squared residuals against observed_buffer. For example, observations 10 and 12
        /// with model values 11 and 11 give 1 + 1 = 2.
        /// </summary>
        private double CalculateError(IList<double> coeffs)
        {
            IList<double> model_results = GetModelCFM(coeffs);
            double sum_error = 0;

            for (int i = 0; i < observations_count; i++)
            {
                double model_result = model_results[i];
                double observation = observed_buffer[i];
                sum_error += Math.Pow(observation - model_result, 2);
            }

            return sum_error;
        }

        /// <summary>
        /// Fits the correlated model first. Only when one of its coefficients would round to
        /// fixed-point 0 does it also fit the linear model. Both fits are then rounded to 1/4096
        /// steps and scored by squared error, and the linear fit wins ties. The returned
        /// coefficients themselves are not rounded.
        /// </summary>
        public LeastSquaresFitting_GELS.Result runLAPACK_GELS()
        {
            IList<double> coeffs;

            IList<double> c1 = runLAPACK_GELS(true);

            // coefficients_count still holds the correlated count from the first fit at this
            // point; the linear fit below lowers it.
            if( c1.Take(coefficients_count).Any( (c) => { return CoeffIsToSmall(c); }) )
            {
                List<double> coeff_fint = c1.Select( (c) => { return LeastSquaresFitting_GELS.RoundToFixedInt(c); }).ToList();
                double error_fint = this.CalculateError(coeff_fint);

                IList<double> c2 = runLAPACK_GELS(false);
                List<double> coeff2_fint = c2.Select( (c) => { return LeastSquaresFitting_GELS.RoundToFixedInt(c); }).ToList();
                double error2_fint = this.CalculateError(coeff2_fint);

                // For example, equal rounded errors of 4.0 for both fits select the linear
                // coefficients.
                if (error2_fint <= error_fint)
                {
                    coeffs = c2;
                } else
                {
                    coeffs = c1;
                }

            } else
            {
                coeffs = c1;
            }

            // Result keeps this fitter so its error properties can evaluate against
            // observed_buffer later.
            return new Result(this, coeffs);
        }

        /// <summary>
        /// Solves one least-squares problem and expands the solution into getFormulaVar's 22-slot
        /// layout, with 0 in slots for terms that were not fitted.
        /// </summary>
        private IList<double> runLAPACK_GELS(bool corellationEnabled)
        {
            List<double> list_coeffs = new List<double>();

            // Receives dgelsd's singular values; nothing reads them afterwards.
            double[] work = new double[observations_count];
            double[] rcond = { -1 }; // -1 -> be rounded by machine precision
            int rank = 0;

            generateFunctionValues(pwm_zones, corellationEnabled); // FILLS function_variables_matrix matrix
            // The solver overwrote the right-hand side with the previous fit's solution, so each
            // fit starts again from the observed values.
            Array.Copy(observed_buffer, observed_cfm_vector, observations_count);

            // Row-major with one right-hand side, so ldb is 1. On return, the first
            // coefficients_count entries of observed_cfm_vector hold the minimum-norm solution,
            // and function_variables_matrix has been overwritten.
            CBLAS_GELS.dgelsd(LAPACK_ROW_MAJOR, observations_count, coefficients_count, 1,
                                        function_variables_matrix, coefficients_count,
                                        observed_cfm_vector /* = B vector */, 1,
                                        work, rcond[0], ref rank);

            #region Fullfill zones which where not fullfilled before
            // Loads a zone mask into rpms, which generateFunctionValues left empty: 1 for fitted
            // zones and 0 for the rest, up to six. A term then evaluates to 0 exactly when it
            // involves an absent zone. With 2 zones the mask is 1,1,0,0,0,0, and terms 4 to 21
            // read 0.
            for (int i = 0; i < FormulaVariablesCreator.PWM_ZONES_MAX; i++)
            {
                if(i < pwm_zones)
                {
                    LeastSquaresFitting_GELS.FormulaVariablesCreator.rpms.Add(1);
                }
                else
                {
                    LeastSquaresFitting_GELS.FormulaVariablesCreator.rpms.Add(0);
                }
            }
            #endregion

            // Solution values are consumed in order, one per nonzero slot. getFormulaVar lists
            // each zone's terms only after all lower zones' terms, so the nonzero slots are
            // exactly 0 to coefficients_count-1.
            if(corellationEnabled)
            {
                for (int i = 0, ob_index = 0;
                      i < FormulaVariablesCreator.getCoeffCount(FormulaVariablesCreator.PWM_ZONES_MAX);
                      i++)
                {
                    if (LeastSquaresFitting_GELS.FormulaVariablesCreator.getFormulaVar(i).Equals(0.0))
                    {
                        list_coeffs.Add(0.0);
                    }
                    else
                    {
                        list_coeffs.Add(observed_cfm_vector[ob_index]);
                        ob_index++;
                    }
                }
            }
            else
            {
                // The pwm_zones+1 solution values go to the slots of the constant and the
                // single-zone terms, stopping after coefficients_count values. For example, 3
                // zones fill slots 0, 1, 2 and 4.
                list_coeffs = Enumerable.Repeat(0.0, FormulaVariablesCreator.NO_CORELLATION_COEFF_COUNT).ToList();

                for (int i = 0, result_index = 0; i < list_coeffs.Count && result_index < this.coefficients_count; i++)
                {
                    if (FormulaVariablesCreator.getCoeffTableIndexNoCorrellation(i))
                    {
                        list_coeffs[i] = observed_cfm_vector[result_index];
                        result_index++;
                    }
                }
            }

            return list_coeffs;
        }

        #endregion


        /// <summary>
        /// Static term table shared through rpms. A term can only be read while rpms holds every
        /// zone it uses; otherwise the list indexer throws.
        /// </summary>
        class FormulaVariablesCreator
        {
            #region Coefficient table// ----------------------------

            public const int PWM_ZONES_MAX = 6;
            public const int NO_CORELLATION_COEFF_COUNT = 22;

            /// <summary>
            /// Holds either one observation's zone values or the 0/1 zone mask.
            /// generateFunctionValues clears it, GetModelCFM replaces it, and the mask code in
            /// runLAPACK_GELS depends on that earlier clear.
            /// </summary>
            public static List<double> rpms = new List<double>();

            /// <summary>
            /// Term order is the constant, then for each zone k its own value followed by its
            /// products with zones 0 to k-1. Index 3 is zone0*zone1 and index 10 is zone2*zone3;
            /// indices past 21 give 0.
            /// </summary>
            public static double getFormulaVar(int var_index)
            {
                switch (var_index)
                {
                    case 0: return 1;
                    case 1: return rpms[0];
                    case 2: return rpms[1];
                    case 3: return rpms[0] * rpms[1];
                    case 4: return rpms[2];
                    case 5: return rpms[0] * rpms[2];
                    case 6: return rpms[1] * rpms[2];
                    case 7: return rpms[3];
                    case 8: return rpms[0] * rpms[3];
                    case 9: return rpms[1] * rpms[3];
                    case 10: return rpms[2] * rpms[3];
                    case 11: return rpms[4];
                    case 12: return rpms[0] * rpms[4];
                    case 13: return rpms[1] * rpms[4];
                    case 14: return rpms[2] * rpms[4];
                    case 15: return rpms[3] * rpms[4];
                    case 16: return rpms[5];
                    case 17: return rpms[0] * rpms[5];
                    case 18: return rpms[1] * rpms[5];
                    case 19: return rpms[2] * rpms[5];
                    case 20: return rpms[3] * rpms[5];
                    case 21: return rpms[4] * rpms[5];
                    default: return 0;
                }
            }

            /// <summary>
            /// Linear terms in solver column order: the constant, then zones 0 to 5; any index past
            /// 6 gives 0.
            /// </summary>
            public static double getFormulaVarNoCorrellation(int var_index)
            {
                switch (var_index)
                {
                    case 0: return 1;
                    case 1: return rpms[0];
                    case 2: return rpms[1];
                    case 3: return rpms[2];
                    case 4: return rpms[3];
                    case 5: return rpms[4];
                    case 6: return rpms[5];
                    default: return 0;
                }
            }

            /// <summary>
            /// Marks which of the 22 correlated slots hold a linear term, mapping linear column k
            /// to a slot: 0→0, 1→1, 2→2, 3→4, 4→7, 5→11, 6→16.
            /// </summary>
            public static bool getCoeffTableIndexNoCorrellation(int var_index)
            {
                switch (var_index)
                {
                    case 0: return true;
                    case 1: return true;
                    case 2: return true;
                    case 3: return false;
                    case 4: return true;
                    case 5: return false;
                    case 6: return false;
                    case 7: return true;
                    case 8: return false;
                    case 9: return false;
                    case 10: return false;
                    case 11: return true;
                    case 12: return false;
                    case 13: return false;
                    case 14: return false;
                    case 15: return false;
                    case 16: return true;
                    case 17: return false;
                    case 18: return false;
                    case 19: return false;
                    case 20: return false;
                    case 21: return false;
                    default: return false;
                }
            }

            #endregion

            #region Coefficient calc
            /// <summary>
            /// Adds n + (n-1) + ... + 1 to the base 1 recursively, which equals 1 + n(n+1)/2. For
            /// example, 0 gives 1, 1 gives 2, 3 gives 7 and 6 gives 22.
            /// </summary>
            public static int getCoeffCount(int pwmZones)
            {
                if (pwmZones == 0)
                    return 1;

                return pwmZones + getCoeffCount(pwmZones - 1);
            }
            #endregion
        }

        #region Result class

        /// <summary>
        /// Snapshot of one fit's coefficients tied to its fitting object. Model values and error
        /// figures are recomputed from the parent's stored observations on every access.
        /// </summary>
        public class Result
        {
            #region Internal Members
            private LeastSquaresFitting_GELS _parent;
            private List<double> _coeffs;
            #endregion

            #region Constructor & Helpers
            internal Result(LeastSquaresFitting_GELS parent, IEnumerable<double> coeffs)
            {
                this._parent = parent;
                // ToList builds a separate list, so the Result does not share the solver's list.
                this._coeffs = coeffs.ToList();
            }

            #endregion

            #region Public Interface
            public IList<double> Coefficients
            {
                get 
                {
                    return this._coeffs;
                }
            }

            /// <summary>
            /// Fixed-point form of each coefficient as eight hex digits. For example, 1.5 gives
            /// 6144, shown as 0x00001800. Negative values appear in two's complement, so -1/4096
            /// gives 0xFFFFFFFF.
            /// </summary>
            public IList<string> GetCoefficientsAsStrings()
            {
                return this.Coefficients.Select( (c) => 
                {
                    int fint = LeastSquaresFitting_GELS.ToFixedInt(c);
                    return String.Format("0x{0:X8}", fint);
                }).ToList();
            }

            /// <summary>
            /// Returns the parent's array itself, which holds the observations as read before any
            /// solve.
            /// </summary>
            private IList<double> CFM
            {
                get
                {
                    return this._parent.observed_buffer;
                }
            }

            public IList<double> ModelCFM
            {
                get
                {
                    return this._parent.GetModelCFM(this.Coefficients);
                }
            }

            /// <summary>
            /// Percentage error of each observation relative to its observed value; observed 100
            /// with model 95 gives 5. Nothing is yielded when the two counts differ.
            /// </summary>
            private IEnumerable<double>ErrorsInPercent
            {
                get
                {
                    IList<double> cfm = CFM;
                    IList<double> modelCfm = ModelCFM;

                    if (cfm.Count == modelCfm.Count)
                    {
                        for (int i = 0; i < cfm.Count; ++i)
                            yield return 100.0 * Math.Abs(cfm[i] - modelCfm[i]) / cfm[i];
                    }

                    yield break;
                }
            }

            /// <summary>
            /// Rounds half to even, so 2.5 becomes 2. Average throws InvalidOperationException when
            /// ErrorsInPercent yields nothing.
            /// </summary>
            public int AverageError
            {
                get
                {
                    return (int)Math.Round(this.ErrorsInPercent.Average());
                }
            }

            /// <summary>
            /// Max has the same empty-sequence behavior as Average, and its rounding works the same
            /// way.
            /// </summary>
            public int MaximumError
            {
                get
                {
                    return (int)Math.Round(this.ErrorsInPercent.Max());
                }
            }
            #endregion
        }

        #endregion

        #region Exception throwers
        /// <summary>
        /// Always throws, with the cell's value type and value in the message, so the readData
        /// catch that calls it leaves readData through this exception.
        /// </summary>
        static private void throwFormatException(DataGridViewRow sourcerow, string rpm_col_label)
        {
            string message = string.Format("The {0} value {1} is not recognized as a valid Double value.",
                        sourcerow.Cells[rpm_col_label].ValueType.Name,
                        sourcerow.Cells[rpm_col_label].Value);

            throw new FormatException(message);
        }

        /// <summary>
        /// Always throws. The message begins with the column label and the observation index, not
        /// the grid row index, and uses its own wording for database-null cells.
        /// </summary>
        static private void throwInvalidCastException(int row_id, DataGridViewRow sourcerow, string rpm_col_label)
        {  
            string message;

            string debug_row_info = string.Format("Column: '{0}' Row: {1} \n\n", rpm_col_label, row_id);


            if (sourcerow.Cells[rpm_col_label].Value.Equals(DBNull.Value))
            {
                message = debug_row_info + string.Format(
                           "Conversion of the {0} value {0} null  to a Double is not supported.",
                           sourcerow.Cells[rpm_col_label].ValueType.Name);

            }
            else
            {
                message = debug_row_info + string.Format(
                            "Conversion of the {0} value {1} to a Double is not supported.",
                            sourcerow.Cells[rpm_col_label].ValueType.Name,
                            sourcerow.Cells[rpm_col_label].Value);
            }

            throw new InvalidCastException(message);
        }
        #endregion
    }
}
