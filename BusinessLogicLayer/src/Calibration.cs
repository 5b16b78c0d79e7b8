/*
 * Estimates the DC offsets of a sine/cosine signal pair, and the radius of the circle they trace,
 * with a step-halving pattern search. It shifts copies of the samples until their distances from
 * the origin vary as little as possible around a fitted radius. Each pass scores seven candidate
 * states by summed absolute deviation, then applies the best move or halves the step when none
 * improves. It stops once the step falls below the requested final step.
 */
namespace BusinessLogicLayer
{
    public static class Calibration
    {
        /// <summary>
        /// Inputs must be non-null and equal in length. An empty pair returns false with all
        /// outputs zero, and any other input returns true. finalStep sets the precision, since the
        /// search ends only when the step drops below it.
        /// </summary>
        public static bool CalculateOffsets(double[] sineSample, double[] cosineSample, double finalStep, out double sineOffset, out double cosineOffset, out double finalRadius)
        {
            if (sineSample == null || cosineSample == null)
            {
                throw new ArgumentNullException("Input arrays cannot be null");
            }
            if (sineSample.Length != cosineSample.Length)
            {
                throw new ArgumentException("Sine and Cosine arrays must have the same length");
            }

            int length = sineSample.Length;
            if (length == 0)
            {
                sineOffset = cosineOffset = finalRadius = 0;
                return false;
            }

            // Working copies are shifted in place during the search, so the caller's arrays stay
            // unchanged.
            double[] sSample = new double[length];
            double[] cSample = new double[length];
            Array.Copy(sineSample, sSample, length);
            Array.Copy(cosineSample, cSample, length);

            sineOffset = 0;
            cosineOffset = 0;

            // The first sample's magnitude seeds both the radius and the initial step: a first
            // sample of (3, 4) gives radius 5 and step 5, which can later halve to 2.5, 1.25 and
            // so on. A first sample at the origin gives step 0, so with a positive finalStep the
            // loop is skipped and zero offsets are returned.
            double radius = Math.Sqrt(sSample[0] * sSample[0] + cSample[0] * cSample[0]);
            double step = radius;
            int watchdog = 0;

            while (step >= finalStep)
            {
                // These are the summed absolute deviations for the current state and for six
                // candidates: shifting every sine or every cosine sample by plus or minus step, or
                // growing or shrinking the radius by step.
                double distance_0 = 0;
                double distance_uS = 0;
                double distance_dS = 0;
                double distance_uC = 0;
                double distance_dC = 0;
                double distance_uR = 0;
                double distance_dR = 0;

                for (int i = 0; i < length; i++)
                {
                    // original center
                    double currentDistance = Math.Sqrt(sSample[i] * sSample[i] + cSample[i] * cSample[i]);
                    distance_0 += Math.Abs(currentDistance - radius);

                    // sine +
                    currentDistance = Math.Sqrt((sSample[i] + step) * (sSample[i] + step) + cSample[i] * cSample[i]);
                    distance_uS += Math.Abs(currentDistance - radius);

                    // sine -
                    currentDistance = Math.Sqrt((sSample[i] - step) * (sSample[i] - step) + cSample[i] * cSample[i]);
                    distance_dS += Math.Abs(currentDistance - radius);

                    // cosine +
                    currentDistance = Math.Sqrt(sSample[i] * sSample[i] + (cSample[i] + step) * (cSample[i] + step));
                    distance_uC += Math.Abs(currentDistance - radius);

                    // cosine -
                    currentDistance = Math.Sqrt(sSample[i] * sSample[i] + (cSample[i] - step) * (cSample[i] - step));
                    distance_dC += Math.Abs(currentDistance - radius);

                    // radius +
                    currentDistance = Math.Sqrt(sSample[i] * sSample[i] + cSample[i] * cSample[i]);
                    // The radius candidates keep the samples where they are and compare the same
                    // magnitude against radius plus or minus step.
                    distance_uR += Math.Abs(currentDistance - (radius + step));

                    // radius -
                    distance_dR += Math.Abs(currentDistance - (radius - step));
                }

                // sine +
                if (distance_uS < distance_0 &&
                    distance_uS < distance_dS &&
                    distance_uS < distance_uC &&
                    distance_uS < distance_dC &&
                    distance_uS < distance_uR &&
                    distance_uS < distance_dR)
                {
                    // A move is taken only when its score is strictly lower than the current score
                    // and the later candidates, checked in the order sine, cosine, radius. Ties
                    // therefore leave the state unchanged and fall through to halving.
                    sineOffset += step;
                    for (int i = 0; i < length; i++)
                    {
                        sSample[i] += step;
                    }
                }
                // sine -
                else if (distance_dS < distance_0 &&
                    distance_dS < distance_uC &&
                    distance_dS < distance_dC &&
                    distance_dS < distance_uR &&
                    distance_dS < distance_dR)
                {
                    sineOffset -= step;
                    for (int i = 0; i < length; i++)
                    {
                        sSample[i] -= step;
                    }
                }
                // cosine +
                else if (distance_uC < distance_0 &&
                    distance_uC < distance_dC &&
                    distance_uC < distance_uR &&
                    distance_uC < distance_dR)
                {
                    cosineOffset += step;
                    for (int i = 0; i < length; i++)
                    {
                        cSample[i] += step;
                    }
                }
                // cosine -
                else if (distance_dC < distance_0 &&
                    distance_dC < distance_uR &&
                    distance_dC < distance_dR)
                {
                    cosineOffset -= step;
                    for (int i = 0; i < length; i++)
                    {
                        cSample[i] -= step;
                    }
                }
                // radius +
                else if (distance_uR < distance_0 && distance_uR < distance_dR)
                {
                    radius += step;
                }
                // radius -
                else if (distance_dR < distance_0)
                {
                    radius -= step;
                }
                else
                {
                    // No candidate beat the current score, so the search refines by halving the
                    // step.
                    step /= 2;
                }

                // Every pass counts, whether it applied a move or a halving, and more than 100000
                // passes throws.
                watchdog++;
                if (watchdog > 100000)
                {
                    throw new Exception("SSiNCP.CalculateOffsets watchdog: "
                        + "FinalStep " + finalStep.ToString("N3") + ", "
                        + "Iteration counter " + watchdog);
                }

            }

            finalRadius = radius;
            // The accumulated shift moved the samples toward the origin, so the original signal's
            // offset is its negative. For example, samples centred at sine 2 are shifted by -2 and
            // reported as sineOffset 2.
            sineOffset = -sineOffset;
            cosineOffset = -cosineOffset;

            return true;
        }
    }
}
