using System;
using System.Text.RegularExpressions;

namespace SelectionProgram
{
    /// <summary>
    /// Contains informaiton about the cone and root designed for a hub.
    /// </summary>
    [Serializable()]
    [VersionAttribute(2)]
    public class BladeProfile
    {
        /// <summary>
        /// MaterialCode
        /// </summary>
        public char MaterialCode;
        /// <summary>
        /// Multiple hub sizes
        /// </summary>
        public string HubSizes;
        /// <summary>
        /// Diameter of the blade root cone.
        /// </summary>
        public double BladeRootDia;
        /// <summary>
        /// Blade root hole diameter.
        /// </summary>
        public double BladeRootHoleDia;
        /// <summary>
        /// Blade weight polynomial (mass kg)
        /// </summary>
        public double[] BladeWeightPoly;
        /// <summary>
        /// Centre of gravity polynomial (distance mm)
        /// </summary>
        public double[] CentreOfGravityPoly;
        /// <summary>
        /// Centre of pressure polynomial (distance mm)
        /// </summary>
        public double[] CentreOfPressurePoly;
        /// <summary>
        /// Stress relief polynomial (distance mm)
        /// </summary>
        public double[] StressReliefPoly;

        /// <summary>
        /// Creates an instance of the class from a Hashtable.
        /// </summary>
        /// <param name="data"></param>
        public BladeProfile(System.Collections.Hashtable data)
        {
            // Initialise
            this.MaterialCode = (char)data["MaterialCode"];
            // Reads HubSizes when present and otherwise falls back to MaxHubSize, so tables
            // holding only the older key still load. ToHashtable writes both keys, so HubSizes
            // always wins when its output is read back here.
            if (data.Contains("HubSizes"))
            {
                this.HubSizes = data["HubSizes"].ToString();
            }
            else
            {
                this.HubSizes = data["MaxHubSize"].ToString();
            }
            this.BladeRootDia = (double)data["BladeRootDia"];
            this.BladeRootHoleDia = (double)data["BladeRootHoleDia"];
            this.BladeWeightPoly = (double[])data["BladeWeightPoly"];
            this.CentreOfGravityPoly = (double[])data["CentreOfGravityPoly"];
            this.CentreOfPressurePoly = (double[])data["CentreOfPressurePoly"];
            this.StressReliefPoly = (double[])data["StressReliefPoly"];
        }

        /// <summary>
        /// Creates an instance of the class from a file line.
        /// </summary>
        /// <param name="fields"></param>

        public BladeProfile(string[] fields)
        {
            // The arrays are allocated before parsing, so a short line leaves the unread
            // coefficients at 0 rather than null.
            this.InitializeArrays();

            
            int i = 0;
            // A line with too few fields ends parsing early without error, and the fields read so
            // far keep their values. An empty material field also ends it here, because
            // ToCharArray()[0] on an empty string throws IndexOutOfRangeException.
            try
            {
                string str = fields[i++];
                this.MaterialCode = str.ToCharArray()[0];
                this.HubSizes = fields[i++];
                string strA = fields[i++];
                this.BladeRootDia = Double.Parse(strA);
                string strX = fields[i++];
                this.BladeRootHoleDia = Double.Parse(strX);
                // There should always be 5 items in these arrays

                for (int ctr = 0; ctr < 5; ctr++)
                {
                    // The four leading fields are followed by 20 coefficients in blocks of five:
                    // weight at 4-8, centre of gravity at 9-13, centre of pressure at 14-18 and
                    // stress relief at 19-23. Position ctr holds the coefficient of speed to the
                    // power ctr.
                    this.BladeWeightPoly[ctr] = NumberUtilities.ParseDouble(fields[i]);
                    this.CentreOfGravityPoly[ctr] = NumberUtilities.ParseDouble(fields[i + 5]);
                    this.CentreOfPressurePoly[ctr] = NumberUtilities.ParseDouble(fields[i + 10]);
                    this.StressReliefPoly[ctr] = NumberUtilities.ParseDouble(fields[i + 15]);
                    i++;
                }
            }
            catch (IndexOutOfRangeException) {}
        }

        // Accessors
        /// <summary>
        /// Gets a value indicating whether this pitch hub is OK to use with a certain size.
        /// </summary>
        public bool IsHubSizeAllowed(int hubSize)
        {
            bool flag;
            // An empty list allows every size.
            if (this.HubSizes == "")
            {
                flag = true;
            }
            else
            {

                string strHubSize = hubSize.ToString();
                // A size matches only as a whole number in the list, so size 5 is not found in "125".
                if (Regex.IsMatch(this.HubSizes, @"(?<!\d)" + strHubSize + @"(?!\d)"))
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }

            return flag;
        }

        /// <summary>
        /// Calculates and returns the blade's weight.
        /// </summary>
        /// The blade's actual speed.
        /// <returns>Weight in kg.</returns>
        public double BladeWeightAt(double speed)
        {
            double num = this.EvaluatePolynomial(this.BladeWeightPoly, speed);
            return num;
        }

        /// <summary>
        /// Calculates and returns the blade's center of gravity.
        /// </summary>
        /// The blade's actual speed.
        /// <returns>Center of gravity in mm.</returns>
        public double CentreOfGravityAt(double speed)
        {
            double num = this.EvaluatePolynomial(this.CentreOfGravityPoly, speed);
            return num;
        }

        /// <summary>
        /// Calculates and returns the blade's center of pressure.
        /// </summary>
        /// The blade's actual speed.
        /// <returns>Center of pressure in mm.</returns>
        public double CentreOfPressureAt(double speed)
        {
            double num = this.EvaluatePolynomial(this.CentreOfPressurePoly, speed);
            return num;
        }

        /// <summary>
        /// Calculates and returns the blade's stress relief point.
        /// </summary>
        /// The blade's actual speed.
        /// <returns>Point 1 from the end of the cone top.</returns>
        public double StressReliefAt(double speed)
        {
            double num = this.EvaluatePolynomial(this.StressReliefPoly, speed);
            return num;
        }

        /// <summary>
        /// Calculates and returns the blade's bore area.
        /// </summary>
        /// <returns>Bore area in mm².</returns>
        public double BladeArea()
        {
            // Annulus area π/4·(D² − d²). With D = 100 and d = 40: π/4 · (10000 − 1600) ≈ 6597.3.
            double num = (3.1415926535897931 / 4) * ((this.BladeRootDia * this.BladeRootDia) - (this.BladeRootHoleDia * this.BladeRootHoleDia));
            return num;
        }

        /// <summary>
        /// Calculates and returns the blade's torsion resistance modulus.
        /// </summary>
        /// <returns>Torsion resistance mm3.</returns>
        public double SectionModulus()
        {
            // π·(D⁴ − d⁴) / (32·D). With D = 100 and d = 40: π · (100000000 − 2560000) / 100 / 32
            // ≈ 95661.5.
            double num = ((3.1415926535897931 * (Math.Pow(this.BladeRootDia, 4) - Math.Pow(this.BladeRootHoleDia, 4))) / this.BladeRootDia) / 32;
            return num;
        }

        /// <summary>
        /// Returns a Hashtable containing the data.
        /// </summary>
        public System.Collections.Hashtable ToHashtable()
        {
            System.Collections.Hashtable hashtable = null;
            hashtable = new System.Collections.Hashtable();
            hashtable.Add("MaterialCode", this.MaterialCode);
            // The key is written as 0 next to HubSizes. The Hashtable constructor reads HubSizes
            // first, so this value is not used when the table is read back here.
            hashtable.Add("MaxHubSize", 0);
            hashtable.Add("HubSizes", this.HubSizes);
            hashtable.Add("BladeRootDia", this.BladeRootDia);
            hashtable.Add("BladeRootHoleDia", this.BladeRootHoleDia);
            // The arrays are added by reference, so later changes to the table's arrays also
            // change this profile.
            hashtable.Add("BladeWeightPoly", this.BladeWeightPoly);
            hashtable.Add("CentreOfGravityPoly", this.CentreOfGravityPoly);
            hashtable.Add("CentreOfPressurePoly", this.CentreOfPressurePoly);
            hashtable.Add("StressReliefPoly", this.StressReliefPoly);
            System.Collections.Hashtable hashtable2 = hashtable;
            return hashtable2;
        }

        /// <summary>
        /// Initialises the polynomial arrays so each of their elements are valid.
        /// </summary>
        private void InitializeArrays()
        {
            this.BladeWeightPoly = new double[5];
            this.CentreOfGravityPoly = new double[5];
            this.CentreOfPressurePoly = new double[5];
            this.StressReliefPoly = new double[5];
        }

        /// <summary>
        /// Returns the value of a polynomial equation.
        /// </summary>
        /// <param name="coefficients">Array containing the equation's coefficients.</param>
        /// <param name="speed">Blade's actual speed.</param>
        /// <returns>The polynomial equations value.</returns>
        private double EvaluatePolynomial(double[] coefficients, double speed)
        {
            double num2 = 0;
            // Sums c[k]·speed^k for k ≥ 1 and then adds c[0]. For coefficients {2, 0.5, 0.01, 0,
            // 0} at speed 10: 5 + 1 + 2 = 8. Any array length works, but an empty array throws at
            // coefficients[0].
            for (int ctr = 1; ctr < coefficients.Length; ctr++)
            {
                num2 = num2 + (coefficients[ctr] * Math.Pow(speed, ctr));
            }
            num2 = num2 + coefficients[0];
            return num2;
        }
    }
}
