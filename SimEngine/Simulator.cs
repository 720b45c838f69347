using System;
using System.IO;
using System.Drawing;
using SimUtil;
using SimUtil.Charting;


namespace SimEngine
{
    /// <summary>
    /// This is an EM MWD Telemetry Channel Simulator. 
    /// </summary>
    public class Simulator
    {
        /// <summary>
        /// Progress in percent, 0 to 100, with a status text.
        /// </summary>
        public delegate void ReportProgress(int percentProgress, object userState);

        // Numeric related constants
        private const int jAnt = 1; // by default first antenna is the primary signal antenna

        // External input and references
        private SimulatorParam p;
        private SimulatorOutput outp;

        //Simulation grid variables

        // restivity rm[i,j] = p.ro / p.mu
        private double[,] rm;
        // magnetic field over the (r, z) grid
        private double[,] h;

        private double[,] er; // measured field Er

        private double[,] ez; // measured field Ez

        private double[] r;   // element of r

        private double[] z;		// element of z
        private double[] h1;	// element of dr
        private double[] h2;		// element of dZ
        private double[] al;//			'alpha for Gaus-Zadel iterations
        private double[] bt;//			'beta for Gaus-Zadel iterations
        private double[] du;//			'local current on the Z axis
        private double[] all;
        // grid parameters
        private int nz1;
        private int nz2;

        // node indeces
        private int kl; // Node number on Z-axis closest to hw
        private int kstr; // Node number on Z-axis closest to _hstr
        private int kx; // Node number on R-axis closest to _x1
        private int kr; // Node number on R-axis closest to rw3
        private int km; // Node number on Z-axis closest to _hw1+hGap/2
        private int kn; // Node number on Z-axis closest to _hw1-hGap/2

        // local variables
        private int iv;						// drilling fluid selector
        private int ir;						// transmitter selector
        private double tt;
        private double voltTop;					// Voltage in the drilling string
        private double ddu1;
        private double ddu2;
        private double ddu3;
        private double trl;
        private double[] casingConduct;
        private double sc1;

        private int kx1, kx2, kx3;
        private int nn;						// Signal average interval
        private int kf;						// Phase-shift expressed in the number of dt units
        private double measuredCurr;			// Current measured on the torroid 
        private double recvVolt = 0.0;
        private double ee;
        private double vv;
        private double e0 = 1.0;
        private double fa;					// Phase shift
        private double attenuation = 0;
        private int nzg, nzg0, nzg1, nzg2, nzg3;// Node number on Z-axis closest to _rr
        private double udg1, udg2, udg3;		// signals for horiz well
        private double srcSigScale = 1.0;

        private bool bKillThread = false;

        private string status;

        private ReportProgress reportProgress = null;

        /**********************************************************************/
        public Simulator(SimulatorParam param, ReportProgress reportProgress)
        {
            p = param;
            outp = new SimulatorOutput(p);

            this.reportProgress = reportProgress;

            // reportProgress must be non-null; it is invoked here and on every time step of
            // calc().
            reportProgress(0, "Initializing");

        }
        /// <summary>
        /// If the simmulation is running in the threaded engine, we need a way to stop calculation
        /// </summary>
        public void Kill()
        {
            // Polled once per time step in calc(). The run stops at the next step, and the using
            // block in Calculate() still closes the output stream.
            bKillThread = true;
        }
        /**********************************************************************/
        /// <summary>
        /// calcTubeImpedance: Returns skin-effect complex impedance for a tube
        /// (drilling string for example)
        ///  For derivation see Sheinman 1972
        /// calcTubeImpedance - complex number implied in the language, 
        /// for complex math see Bronshtien&&Semendiaiev (System of Mathematics editions)
		///
		/// @param rOut Outer radius of the tube
		/// @param rIn Inner radius of the tube
        /// </summary>
        private double calcTubeImpedance(double rOut, double rIn)
        {
            // Geometric factor of the annular section. It depends only on the radius ratio and
            // needs rOut > rIn: equal radii divide by zero. The result is linear in p.fi.
            double k = (rOut * rOut - 3.0 * rIn * rIn) / (rOut * rOut - rIn * rIn) + 4.0 * Math.Pow(rIn, 4.0) * Math.Log(rOut / rIn) / Math.Pow(rOut * rOut - rIn * rIn, 2.0);

            return p.mum * k * p.fi / 4.0;
        }

        /**********************************************************************/
        /// <summary>
        /// calcTubeResistivity: Returns DC resistivity (real part of skin-effect impedance)
        /// </summary>
        private double calcTubeResistivity(double rOut, double rIn)
        {
            // Resistance per unit length: material resistivity over the annulus area, plus the
            // joint resistance spread over one joint length. For example, rom = 2e-7 with radii
            // 0.06 and 0.05 gives area 3.46e-3 and 5.8e-5 per metre before the joint term.
            double area = Math.PI * (rOut * rOut - rIn * rIn);
            double rm = p.rom / area;
            double rc = p.roJoint / p.lJoint;
            return rm + rc;
        }
        /**********************************************************************/
        /// <summary>
        /// Calculates Z conductivity based on Impedance and DC resistivity of the tube (e.g. Drill Pipe) and casings
        /// </summary>
        private void calcConductivity()
        {
            double reTube = calcTubeResistivity(p.rw3, p.rw2);
            double fiTube = calcTubeImpedance(p.rw3, p.rw2);
            // Magnitude of the complex impedance, with reTube as the real part and fiTube as the
            // imaginary part. Its inverse sc1 sets the axial conductance used by the R pass and
            // the current distribution.
            double z = Math.Sqrt(reTube * reTube + fiTube * fiTube);

            this.sc1 = 1.0 / z;
            // Equivalent to atan(fiTube / reTube), the impedance phase angle in radians.
            fa = Math.Atan(1.0 / (reTube / fiTube));
            // Sized nCasings + 1 so casings are indexed from 1; element 0 stays 0. Each casing
            // pairs its outer radius rc[i] with the pipe inner radius rw2.
            casingConduct = new double[p.nCasings + 1];
            for (int i = 1; i <= p.nCasings; i++)
            {
                reTube = calcTubeResistivity(p.rc[i], p.rw2);
                fiTube = calcTubeImpedance(p.rc[i], p.rw2);
                z = Math.Sqrt(reTube * reTube + fiTube * fiTube);
                casingConduct[i] = 1.0 / z;
            }
        }


        /**********************************************************************/
        public void Calculate()
        {
            // The file we are writing it to is kept open for the entire duration of the calculation
            using (outp.stream = new StreamWriter(outp.FileName))
            {
                // calculation itself
                calc();
            }
        }

        /// <summary>
        /// This is the primary calculation method
        /// </summary>
        private void calc()
        {
            double voltAntenna4 = 0.0;				// voltage on the source
            double ux;
            int timeStep = 0;

            outp.stream.WriteLine(GetReleaseInfo());

            int print = 0;

            p.print(outp.stream);	// Printing input parameters

            // Must run before openAnimFile and initResistivityArray: it allocates r, z, rm and h
            // and sets p.nr and p.nz.
            initGrid();

            outp.openAnimFile(r, z);

            initResistivityArray();

            // Fixed at two regardless of input. Both the exit step count and the peak count depend
            // on it.
            p.nPeriods = 2;


            // One period is 1/(fi·t) steps. With fi = 10 Hz and t = 1e-4 s that is 1000 steps, so
            // peak mode allows up to 10000 steps and fixed mode stops after 2000.
            int timeStepsToExit = p.bExitAtRecvPeak ? (int)(1.0 / p.fi / p.t * 10.0) : (int)(1.0 / p.fi / p.t * p.nPeriods);
            // One frame every tenth of a period, e.g. every 100 steps at 1000 steps per period. It
            // is used as a modulus below, so a period must span at least ten steps.
            int animationPeriod = (int)(1.0 / p.fi / p.t / 10.0); // Only fill in this many animation frames

            // Must precede kf, which reads the phase fa set here.
            calcConductivity();

            // Phase delay in whole time steps: fa / (2π·fi·t). With fa = 0.785 rad, fi = 10 Hz and
            // t = 1e-4 s this truncates to 124 steps.
            kf = (int)(fa / (2.0 * Math.PI * p.fi * p.t));

            // This is a (very) rough estimate of a quarter period to minimize the time, we 
            //			spend looking for the peak..
            int quarterTimeStepsEstimate = (int)((p.nPeriods - 0.75) / p.fi / p.t) + 1;


            /********************************/
            // We have 4 different modes of operations
            // One is for Hi-freq and the other one is for Low-freq
            // in different iterations of the loop

            for(iv = 0; iv <= (p.bVoltSrc?1:0); iv++)	//  iv=0  - Magnetic signal current LOW freq     
            {					//  iv=1  - Magnetic signal current HIGH freq    
                // In addition there are 2 interations to compute current signal (simplest) and 
                //		currents for all 3 antenna arrays 

                for (ir = 0; ir <= (p.bAmpSrc ? 1 : 0); ir++)		//	ir=0  - Voltage signal on antenna 	     
                {							//	ir=1  - Current signal on antenna	     
                    // Each pass restarts from zero field, so the calibration pass does not carry
                    // into the reported pass.
                    clearElectricFieldArray();
                    double recvVoltOld = 0.0;					// old received voltage amplitude
                    int iCur = 0;				// received voltage incline flag
                    int iPeak = 0;				// number of amplitude-peaks flag
                    for (timeStep = 1; timeStep <= timeStepsToExit; timeStep++)	// Nested loop for
                    {						// of passes in time
                        if (bKillThread) return;

                        if (iv == 0 && ir == 0)
                        {
                            status = "Working... Pass 1 of 2";
                        }
                        else
                        {
                            status = "Working... Pass 2 of 2";
                        }

                        if (!p.bExitAtRecvPeak)
                            reportProgress((int)(100.0 * timeStep / timeStepsToExit), status);
                        else
                            // The smartness here is wrong because we do not know how many iterations this is really
                            reportProgress(Math.Min(100, (int)(100.0 * timeStep / quarterTimeStepsEstimate)), status);

                        tt = timeStep * p.t;

                        computeSrcSignal(tt); // compute current signal ee

                        performRPass(timeStep);

                        recvVolt = measureReceivedSignal();

                        // When neither bVoltSrc nor bAmpSrc is set, only iv = 0, ir = 0 runs, so
                        // no animation frames, results or signal chart are written.
                        if ((iv == 1 || ir == 1) && timeStep % (animationPeriod) == 0)
                        {
                            computeErEz();
                            outp.writeAnimFile("Electric Field t=" + (1e3 * tt).ToString("F1") + " msec", er, ez);
                        }

                        if (p.bExitAtRecvPeak)
                        {
                            // ux is −1, 0 or +1 for falling, flat or rising received voltage. A
                            // step that is not rising, right after a rising one, marks a peak;
                            // flat steps count as not rising.
                            ux = Math.Sign(recvVolt - recvVoltOld);
                            if (iCur == 1 && ux != 1)							// Current signal peak found
                            {
                                if ((++iPeak) == (p.nPeriods))	// if there were N_PERIODS peaks - 
                                {								 // exit the time iterations loop
                                    if (print == 0) computeCurrDistrib(false);	// compute current distribution on the dr.str
                                    if (iv != 0 || ir != 0)
                                    {
                                        printErEz();
                                    }

                                    iCur = 0;
                                    break;
                                }
                            }
                            iCur = (int)ux;
                            recvVoltOld = recvVolt;
                        }

                        // Each time step is one implicit sweep along r followed by one along z.
                        // The received voltage is sampled between the two sweeps.
                        performZPass();

                    }						// End for(timeStep...)

                    if (print == 0) measuredCurr = computeCurrDistrib(true);					// computation of current distribution

                    // ############### Signal components computations ###############	

                    double voltAntenna1 = 0.0;
                    double voltAntenna3 = 0.0;
                    int k;
                    for (k = 1; k <= kx; k++)
                    {
                        al[k] = er[k, 2] * h1[k];
                        bt[k] = er[k, 15] * h1[k];
                        voltAntenna3 += bt[k];
                        voltAntenna1 += al[k];
                    }

                    voltAntenna4 = 0.0;
                    // Ez is integrated along the column four nodes outside kr, spanning 12 nodes
                    // past each end of the gap. Needs kn > 12 and km + 12 ≤ nz + 1.
                    for (k = kn - 12; k <= km + 12; k++)
                    {
                        voltAntenna4 += ez[kr + 4, k] * h2[k];
                    }
                    // The end terms add Er over a radial width of 4·hr0 at both ends of that span,
                    // plus the voltage drop on the string.
                    voltAntenna4 = Math.Abs(voltAntenna4) + 4.0 * p.hr0 * Math.Abs(er[2, kn - 12])
                            + 4.0 * p.hr0 * Math.Abs(er[2, km + 12]) + Math.Abs(voltTop);

                    // Ratio of source voltage to source current; a zero current gives infinity.
                    double rx = Math.Abs(voltAntenna4 / measuredCurr);

                    if (iv == 1 || ir == 1)
                    {
                        fourier();		// Computing antenna signals amp and phaze shifts				
                    }

                    if (iv == 1 || ir == 1)
                    {
                        outp.stream.WriteLine("\n\n=== Results:\n");	// Writing the signal amplitudes				
                        outp.stream.WriteLine("Signal on antenna 1 (int):  {0} microVolt ", (ddu1 * 1e6).ToString("0.00"));
                        outp.stream.WriteLine("Signal on antenna 2 (int):  {0} microVolt ", (ddu2 * 1e6).ToString("0.00"));
                        outp.stream.WriteLine("Signal on antenna 3 (int):  {0} microVolt ", (ddu3 * 1e6).ToString("0.00"));
                        outp.stream.WriteLine("Measured at                 {0} Sec ", tt.ToString("0.000"));
                        outp.stream.WriteLine("Voltage on the source:      {0} Volt ", voltAntenna4.ToString("0.00"));
                        outp.stream.WriteLine("Voltage loss on drill str:  {0} Volt ", voltTop.ToString("0.000"));
                        outp.stream.WriteLine("Active media resistance:    {0} Ohm ", rx.ToString("0.00"));
                        outp.stream.WriteLine("Current on the source:      {0} Amp ", measuredCurr.ToString("0.000"));
                        outp.stream.WriteLine("Phase shift:                {0} Rad ", fa.ToString("0.000"));
                        outp.stream.WriteLine("Attenuation:                {0} DB ", attenuation.ToString("0.00"));
                    }

                    if (iv == 1 || ir == 1)
                    {
                        fourier();
                        writeSignalChartFile();
                    }

                    if (p.bAmpSrc && ir == 0)					// to be used in the settings iterations
                    {
                        // The field is linear in the source, so the ratio of requested to measured
                        // current sets e0 to drive srcCur on the next pass. With srcCur = 2 A and
                        // 0.5 A measured, e0 becomes 4.
                        e0 = Math.Abs(p.srcCur / measuredCurr); // Changing the set signal amplitude e0 to meet requirement
                    }

                }						// End for(ir=0;ir<=(bAmpSrc?1:0);ir++)

                if (p.bVoltSrc && iv == 0)					// to be used in the settings iterations
                {
                    // The same linear rescaling for voltage: e0 = 1, v0 = 10 V and 2.5 V measured
                    // give e0 = 4 for the reported pass.
                    e0 = e0 * p.v0 / voltAntenna4;	// Changing the set signal amplitude e0 to meet requirement
                }
            }						// End for(iv=0;iv<=(bVoltSrc?1:0);iv++)

            if (print == 0)
                measureSignalHorizWell();

            outp.closeAnimFile();

            outp.stream.Flush();
        }

        /************************************************************/
        /// <summary>
        /// clearElectricFieldArray() - Subroutine that clears main Electric Field Array
        /// To initialize and clear out after each mode run
        /// </summary>
        private void clearElectricFieldArray()
        {
            // Only H is reset; Er and Ez are derived from H.
            for (int j = 1; j <= p.nr + 1; j++)
                for (int k = 1; k <= p.nz + 1; k++)
                    h[j, k] = 0.0;
        }

        /// <summary>
        /// initGrid() - Subroutine that computes grid parameters which the majority of
        ///  electrical difine
        /// </summary>
        private void initGrid()
        {
            // The initial z step follows the gap size, finer for narrower gaps; it is refined by
            // the rescale below.
            if (p.hgap <= 0.1)
                p.hz0 = .005;
            else if (p.hgap <= 0.2)
                p.hz0 = .01;
            else
                p.hz0 = .1;

            // Radial steps grow by gr, so n steps cover hr0·(gr^n − 1)/(gr − 1). Solving that for
            // the outer radius rr gives this count: hr0 = 0.01, gr = 1.1 and rr = 100 give 72
            // steps, plus one. Requires gr > 1.
            p.nr = (int)(Math.Log(p.rr * (p.gr - 1.0) / p.hr0 + 1.0) / Math.Log(p.gr)) + 1;
            // nz1 covers z from 0 to the gap edge at hw1 − hgap/2; nz2 covers hw with the same
            // growth.
            nz1 = (int)(Math.Log((p.hw1 - p.hgap / 2.0) * (p.gz - 1.0) / p.hz0 + 1.0) / Math.Log(p.gz));
            nz2 = (int)(Math.Log((p.hw) * (p.gz - 1.0) / p.hz0 + 1.0) / Math.Log(p.gz));
            // The floors in the counts leave a remainder, so hz0 is reset to make exactly nz1
            // steps reach hw1 − hgap/2.
            p.hz0 = ((p.hw1 - p.hgap / 2.0) * (p.gz - 1.0) / (Math.Pow(p.gz, nz1) - 1.0));
            // Number of nodes across the gap; the 0.001 guards against round-off. hgap = 0.05 and
            // hz0 = 0.005 give 10 + 1 = 11 nodes.
            int nag = (int)((p.hgap + 0.001) / p.hz0) + 1;
            p.nz = nz1 + nz2 + nag;

            // Sized +2 so nodes run from 1 and the neighbour i + 1 of the last node exists.
            h = new double[p.nr + 2, p.nz + 2];
            er = new double[p.nr + 2, p.nz + 2];
            ez = new double[p.nr + 2, p.nz + 2];
            rm = new double[p.nr + 2, p.nz + 2];
            r = new double[p.nr + 2];
            z = new double[p.nz + 2];
            h1 = new double[p.nr + 2];
            h2 = new double[p.nz + 2];
            al = new double[p.nz + 2];
            bt = new double[p.nz + 2];
            du = new double[p.nz + 1];
            all = new double[p.nz + 1];

            int j;
            int k;
            for (j = 1; j <= p.nr + 1; j++)
            {
                h1[j] = p.hr0 * Math.Pow(p.gr, j - 1);
                // r[1] = rw3, the pipe outer surface; each later node adds the previous steps.
                r[j] = p.hr0 * (Math.Pow(p.gr, j - 1) - 1.0) / (p.gr - 1.0) + p.rw3;
            }
            for (j = 1; j <= nz1; j++)
            {
                // Steps mirror about the gap: they grow away from it both toward index 1 and
                // beyond the gap.
                h2[nz1 - j + 1] = (h2[nz1 + j + nag] = p.hz0 * Math.Pow(p.gz, j - 1));

                z[nz1 + j + nag] = p.hz0 * (Math.Pow(p.gz, j) - 1.0) / (p.gz - 1.0) + p.hw1 + p.hgap / 2.0;
                // Nodes before the gap are reflections of those after it about hw1.
                z[nz1 - j + 1] = 2 * p.hw1 - z[nz1 + j + nag];
            }
            for (j = 1; j <= nag; j++)
            {
                // Uniform spacing across the gap: nag − 1 intervals span hgap.
                h2[nz1 + j] = p.hgap / (nag - 1);
                z[nz1 + j] = z[nz1] + j * p.hgap / (nag - 1);
            }
            // Continues the growing steps past the mirrored range out to the last node.
            for (j = nz1; j <= nz2; j++)
            {
                h2[nz1 + nag + j + 1] = p.hz0 * Math.Pow(p.gz, j);
                z[nz1 + nag + j + 1] = z[nz1 + nag + j] + h2[nz1 + nag + j + 1];
            }
            for (j = 1; j <= p.nr; j++)
            {
                // Because r increases, the last match wins, and each index lands on the first node
                // at or past the target radius.
                if (r[j] < p.x1) kx1 = (kx = j + 1);		// Node # closest to x1
                if (r[j] < p.x2) kx2 = j + 1;		// Node # closest to x2
                if (r[j] < p.x3) kx3 = j + 1;		// Node # closest to x3
                if (r[j] <= p.rw3) kr = j + 1;		// Node # closest to rw3
            }
            for (k = 1; k <= p.nz; k++)
            {
                // The same last-match rule applies along increasing z. The division form equals
                // z[k] ≤ target for positive targets.
                if (z[k] / (p.hw1 - p.hgap / 2.0) <= 1.0) kn = k;		// Node # closest to hw1-hGap/2
                if (z[k] / (p.hw) <= 1.0) kl = k;		// Node # closest to hw 
                if (z[k] <= p.hstr) kstr = k;		// Node # closest to hstr
                if (z[k] / (p.hw1 + p.hgap / 2.0) <= 1.0) km = k;		// Node # closest to hw1+hGap/2
                if (z[k] <= p.rr) nzg = k + 1;	// Node # closest to rr
                if (z[k] <= p.rr + p.x1) nzg1 = k + 1;	// Node # closest to rr+x1
                if (z[k] <= p.rr + p.x2) nzg2 = k + 1;	// Node # closest to rr+x2
                if (z[k] <= p.rr + p.x3) nzg3 = k + 1;	// Node # closest to rr+x3
                if (z[k] < p.rr) nzg0 = k + 2;	// Node # closest to z=0

            }
        }

        /// <summary>
        /// initResistivityArray()- Subroutine to define the resistivity array over (r, Z)
        /// Used both to clear the old and define the new ones for 4 runs 
        /// </summary>
        private void initResistivityArray()
        {

            // Now, this method creates a resistivity array for all elements of RM(R,Z)
            // from the Z array of resistivities r(Z)


            // main loops over all elements
            for (int i = 1; i <= p.nz + 1; i++)
            {
                // Later assignments win: first the bottom layer, then layers from deep to shallow,
                // then the drill string, which takes priority over the well fluid. rm holds ro/mu.
                for (int j = 1; j <= p.nr + 1; j++)		// outer loop on R
                {
                    // --> initialize with values from the bottom layer
                    rm[j, i] = p.ro[p.nLayers] / p.mu[p.nLayers];
                    h[j, i] = 0.0;

                    // inner loop over formations
                    for (int k = p.nLayers - 1; k >= 1; k--)
                    {
                        // if we are in or above current formation, use this restivity											
                        if (z[i] <= p.hl[k + 1]) rm[j, i] = p.ro[k] / p.mu[k];
                    }
                    // priority special rules: drill string and well
                    if (r[j] < p.rw3 && z[i] <= p.hstr) rm[j, i] = p.rom / p.mum;
                    else if (r[j] <= p.rw4 && z[i] <= p.hw) rm[j, i] = p.rl / p.mul;


                }

            } // End for(i ...)

        }

        /// <summary>
        /// measureReceivedSignal() Subroutine that computes the voltage
        /// and received its peaks on the receiver  
        /// </summary>
        private double measureReceivedSignal()
        {
            double recvVolt = 0.0;

            // Er at the lower grid edge, times the radial step, summed out to node kx. al is
            // reused as scratch.
            for (int i = 1; i <= kx; i++)
            {
                // computing Er on lower boundary
                er[i, 1] = (h[i, 2] - h[i, 1]) / h2[1] * rm[i, 2] * 1.25e-6;
                al[i] = er[i, 1] * h1[i];
                recvVolt += al[i];
            }
            return recvVolt;
        }


        /// <summary>
        /// fourier() - Subroutine that averaged the signal and computes the amplitude and phaze shifts
        /// </summary>
        private void fourier()
        {
            nn = (int)(1.0 / (p.fi * p.t));	// Computing correlation integral

            double[] aa = new double[21];
            double[] amp = new double[21];
            double[] phs = new double[21];
            double[] shift = new double[21];
            double syg;
            double gg;

            // One sample per ten steps: j = 1, 11, 21 … maps to column j / 10 = 0, 1, 2 …, so (nn
            // + kf)/10 + 1 columns cover the last one.
            outp.signal = new double[4, (nn + kf) / 10 + 1]; // default is set signal to zero

            // aa[i] is the i-th sine coefficient of the shaped source over one period, (2/T)·Σ
            // g·sin(iωt)·dt. With ki = 1 the shape is a pure sine, giving aa[1] ≈ 1 and the rest ≈
            // 0.
            for (int i = 1; i <= 20; i++)
            {
                aa[i] = 0.0; 	// if no signal - keep it zero
                for (int j = 1; j <= nn; j++)
                {
                    syg = Math.Sin(2.0 * Math.PI * p.fi * j * p.t);
                    // Split by sign because Math.Pow returns NaN for a negative base with a
                    // fractional exponent.
                    if (syg >= 0.0) gg = Math.Pow(syg, p.ki);
                    else gg = -Math.Pow(-syg, p.ki);
                    aa[i] += gg * Math.Sin(i * 2 * Math.PI * p.fi * j * p.t) * p.t * 2.0 * p.fi;
                }
            }

            amp[1] = aa[1];
            phs[1] = fa;
            shift[1] = kf;
            for (int i = 2; i <= 20; i++)
            {
                double reTube = calcTubeResistivity(p.rw3, p.rw2);
                // Reactance scales with frequency, so the i-th harmonic uses i times the
                // fundamental impedance.
                double fiTube = i * calcTubeImpedance(p.rw3, p.rw2);
                double z = Math.Sqrt(reTube * reTube + fiTube * fiTube);
                double sc = 1.0 / z;
                phs[i] = Math.Atan(1.0 / (reTube / fiTube));
                shift[i] = (int)(phs[i] / (2.0 * Math.PI * i * p.fi * p.t));
                // Attenuation of the harmonic relative to the fundamental; for i = 1 the exponent
                // would be 0. trl is the value left by the last R pass.
                amp[i] = aa[i] * Math.Exp(-p.hw1 / Math.Sqrt(sc * trl) + p.hw1 / Math.Sqrt(sc1 * trl));
            }
            double ddum1 = ddu1;
            double ddum2 = ddu2;
            double ddum3 = ddu3;
            for (int j = 1; j <= (nn + kf); j += 10)
            {
                outp.signal[1, j / 10] = 0.0;
                outp.signal[2, j / 10] = 0.0;
                outp.signal[3, j / 10] = 0.0;
                for (int i = 1; i <= 20; i++)
                {
                    // A harmonic contributes only after its own delay in steps.
                    if (j >= shift[i])
                    {
                        outp.signal[1, j / 10] += ddu1 * amp[i] * Math.Sin(2.0 * Math.PI * i * p.fi * j * p.t - phs[i]);
                        outp.signal[2, j / 10] += ddu2 * amp[i] * Math.Sin(2.0 * Math.PI * i * p.fi * j * p.t - phs[i]);
                        outp.signal[3, j / 10] += ddu3 * amp[i] * Math.Sin(2.0 * Math.PI * i * p.fi * j * p.t - phs[i]);
                    }
                }
                // ddu1..3 end up as the largest of their previous values and the synthesized
                // peaks.
                if (Math.Abs(outp.signal[1, j / 10]) > ddum1) ddum1 = Math.Abs(outp.signal[1, j / 10]);
                if (Math.Abs(outp.signal[2, j / 10]) > ddum2) ddum2 = Math.Abs(outp.signal[2, j / 10]);
                if (Math.Abs(outp.signal[3, j / 10]) > ddum3) ddum3 = Math.Abs(outp.signal[3, j / 10]);
            }
            ddu1 = ddum1;
            ddu2 = ddum2;
            ddu3 = ddum3;

        }

        /// <summary>
        /// performRPass() - Subroutine that process the R pass
        /// Called within cycle on time
        /// </summary>
        private void performRPass(int timeStep)
        {
            double alp;
            double dumc1 = 1.0;
            // Runs from the last z node toward index 2, because bt[1] and dumc1 carry from node j
            // to node j − 1.
            for (int j = p.nz; j >= 2; j--)
            {

                // When several casings reach past z, the highest-numbered one wins.
                double ds = sc1;		// tube axial conductance per unit area

                // for each z, we need to find out which tube are we within and set Kz using dr.string 
                // conductivity
                for (int k = 1; k <= p.nCasings; k++)
                {
                    if (z[j] <= p.hc[k])
                    {
                        ds = casingConduct[k];
                    }
                }

                // Reads column 45 of rm, so p.nr must be at least 44. trl is left holding the
                // value for j = 2, which fourier() reads.
                trl = rm[45, j] * 1.25e-6 + (p.rl - rm[45, j] * 1.25e-6) * Math.Log(p.rw4 / p.rw3) / (2.0 * Math.PI);		// Impedance of a drill string isolated from itself		

                // al[1] = 0 makes h[1, j] equal bt[1], so bt[1] sets H on the pipe surface.
                if (z[j] <= p.hw) al[1] = 0.0;

                // alp keeps the value from the previous node. Between z = 0 and the gap, the
                // boundary H follows a sinh profile that is zero at z = 0 and equals
                // ee·dumc1/(2π·rw3) at the gap edge.
                alp = bt[1];

                // There are two main cases:
                // 1) above current slit:
                //		a) if we are in the same inductive layer, change bt[1] according to line inductance
                //		b) if the next layer below is inductive, compute current as previous current attenuated
                //			according to distance between hgap and this Z
                // 2) current slit: bt based on constant current and zero line attenuation

                if (z[j] <= p.hw1 - p.hgap / 2.0)
                {
                    // Case 1: Attenuation of the signal due to finite inductance:
                    bt[1] = (ee * dumc1 * Math.Sinh(z[j] / Math.Sqrt(ds * trl)) /
                            Math.Sinh((p.hw1 - p.hgap / 2.0) / Math.Sqrt(ds * trl)) /
                            (2.0 * Math.PI * p.rw3));

                    double dumc0 = dumc1;

                    // J is at or above tube layer edge when:
                    if (rm[45, j] != rm[45, j + 1] || p.nCasings > 0 &&
                                                     Math.Abs(p.hc[1] - z[j]) < h2[j] && z[j] < p.hc[1]
                                                     || p.nCasings > 1 &&
                                                     Math.Abs(p.hc[2] - z[j]) < h2[j] && z[j] < p.hc[2]
                                                     || p.nCasings > 2 &&
                                                     Math.Abs(p.hc[3] - z[j]) < h2[j] && z[j] < p.hc[3])
                    {
                        // At a resistivity or casing edge, dumc1 rescales the profile so it
                        // continues from alp, and bt[1] drops by 2·h2[j]/hw1 of alp.
                        dumc1 = (alp / bt[1]) * dumc0;
                        bt[1] = (alp * (1.0 - 2.0 * h2[j] / p.hw1));
                    }



                }
                if (z[j] > p.hw1 - p.hgap / 2.0 && z[j] < p.hw1 + p.hgap / 2.0)
                {
                    // In the gap, H on the pipe is the source current over the circumference. The
                    // profiles on both sides start from this same value.
                    bt[1] = ee / (2.0 * Math.PI * p.rw3);
                    al[1] = 0.0;
                }


                // At z = hw1 + hgap/2 the exponent is 0, so this decay starts at the gap value.
                if (z[j] >= p.hw1 + p.hgap / 2.0 && z[j] <= p.hstr)		// Defining the signal amplitude external to the tube
                    bt[1] = (ee * Math.Exp(p.hw1 / (p.hstr - p.hw1) * (p.hw1 + p.hgap / 2.0 - z[j]) / Math.Pow(sc1 * trl, 0.5))
                                /
                            (2.0 * Math.PI * p.rw3));
                // Checked last, so at z = hstr the boundary is zero.
                if (z[j] >= p.hstr)
                {
                    al[1] = 0.0;
                    bt[1] = 0.0;
                }

                // Forward sweep of a tridiagonal (Thomas) solve along r. al and bt now hold the
                // sweep coefficients, not antenna sums.
                for (int i = 2; i <= p.nr; i++)			//  Computing R-pass coefficients ALPHA, BETA
                {
                    double dum = h1[i - 1];
                    // h1[i-1]·gr equals h1[i].
                    double sum = dum * p.gr;		// Current H Node Step
                    double dru = (dum + sum) / 2.0;	// Distance from the current H Node to next H Node
                    double reRM = rm[i, j] * p.t;
                    double dw = reRM * (1.0 / (dru * sum) + 0.5 / (r[i] * dru));
                    double du = reRM * (1.0 / (dru * dum) - 0.5 / (r[i] * dru));
                    // The 1/r² term comes from the cylindrical operator; the 1 is the
                    // previous-time term, whose value is obb.
                    double dut = dw + du + reRM * (1.0 / r[i] / r[i]) + 1.0;
                    double obb = h[i, j];
                    al[i] = dw / (dut - al[i - 1] * du);
                    bt[i] = (obb + bt[i - 1] * du) / (dut - al[i - 1] * du);
                }

                // Field conditions on the coil
                h[p.nr + 1, j] = 0.0;
                // Back substitution starting from H = 0 at the outer edge.
                for (int i = p.nr; i >= 1; i--)
                    h[i, j] = h[i + 1, j] * al[i] + bt[i];

            }


        }

        /// <summary>
        /// performZPass() -  Subroutine that process the Z pass
        /// Called within cycle on time
        /// </summary>
        private void performZPass()
        {
            for (int i = 2; i <= p.nr; i++)
            {
                // Zero coefficients pin h[i, 1] to 0; together with h[i, nz] = 0 the z sweep holds
                // H at zero on both ends. Column 1 is not touched, so the pipe boundary from the R
                // pass stays.
                al[1] = 0.0;
                bt[1] = 0.0;
                for (int k = 2; k < p.nz; k++)
                {
                    double dz1 = z[k] - z[k - 1];
                    double dz2 = z[k + 1] - z[k];
                    double dzp = (dz1 + dz2) / 2.0;
                    double reRM = rm[i, k] * p.t;
                    double dwp = reRM / (dz2 * dzp);
                    double dup = reRM / (dz1 * dzp);
                    double dutp = dwp + dup + 1.0;
                    double obbp = h[i, k];
                    al[k] = dwp / (dutp - al[k - 1] * dup);
                    bt[k] = (obbp + bt[k - 1] * dup) / (dutp - al[k - 1] * dup);
                }

                // Field conditions on the coil ends
                h[i, p.nz] = 0.0;
                for (int j = p.nz - 1; j >= 1; j--) h[i, j] = h[i, j + 1] * al[j] + bt[j];
            }
        }

        /// <summary>
        /// Subroutine that computes the current distribution along the drill string
        /// </summary>
        /// <returns>current on the source</returns>
        private double computeCurrDistrib(bool writeDistFile)
        {
            outp.currentDistribution = new PointF[p.nz + 1];

            computeErEz();

            double cur1 = 0.0;
            voltTop = 0.0;
            int k;
            for (k = 1; k <= kn; k++)
            {
                // Er divided by resistivity is current density; times the side area 2π·r·dz it
                // gives the current leaving through the cylinder at r[kr]. Dividing by 1.25e-6
                // undoes the factor applied in computeErEz.
                double dum4 = 2.0 * Math.PI * r[kr] * (z[k + 1] - z[k]) * er[kr, k] / rm[kr, k] / 1.25e-6;
                // The last cell is cut to the size of the step below, so it stops at the gap edge.
                if (k == kn) dum4 *= (z[k] - z[k - 1]) / (z[k + 1] - z[k]);
                cur1 += dum4;

                if (z[k] <= p.hw1 - p.hgap / 2.0)
                {
                    // Pipe current 2π·rw3·H, times impedance 1/sc1, times the segment length gives
                    // the voltage drop on that segment. voltTop sums these drops.
                    du[k] = h[1, k] * 2.0 * Math.PI * (p.rw3) / sc1 * h2[k]; // current creats voltage on the string - bad for us
                    voltTop += du[k];
                }

                outp.currentDistribution[k].X = (float)((z[k + 1] + z[k]) / 2.0);
                outp.currentDistribution[k].Y = (float)(cur1);
            }
            double cur2 = 0.0;
            double vdum = 0.0;
            // Results are stored after the first kn entries, in reverse node order.
            for (k = kl - 1; k >= km; k--)
            {

                double dum4 = 2.0 * Math.PI * p.rw3 * (z[k + 1] - z[k]) * er[kr, k] / rm[kr, k] / 1.25e-6;
                cur2 += dum4;
                du[k] = (ez[2, k]) * h2[k];
                vdum += du[k];

                outp.currentDistribution[kn + (k - km + 1)].X = (float)(z[k]);
                outp.currentDistribution[kn + (k - km + 1)].Y = (float)(cur2);
            }

            // du is reused as the running integral of Er along the lower edge: du[k + 1] is the
            // voltage from r[1] to r[k + 1].
            du[1] = 0.0;
            for (k = 1; k <= p.nr; k++)
            {
                al[k] = er[k, 1] * h1[k];
                du[k + 1] = du[k] + al[k];
            }

            // Linear extrapolation from node kx1 to the exact coil radius x1, using the slope over
            // the next step.
            ddu1 = du[kx1] - (du[kx1 + 1] - du[kx1]) / h1[kx1] * (p.x1 - r[kx1]); // Extrapolation of correct values on coils
            ddu2 = du[kx2] - (du[kx2 + 1] - du[kx2]) / h1[kx2] * (p.x2 - r[kx2]);
            ddu3 = du[kx3] - (du[kx3 + 1] - du[kx3]) / h1[kx3] * (p.x3 - r[kx3]);


            if ((iv == 1) || ir == 1)
            {
                if (writeDistFile)
                {
                    writeCurrentDistributionFile(kn);
                }
            }
            // Ratio of the first stored current to the source current, in dB: a 10:1 ratio gives
            // 20 dB. A zero source current gives infinity.
            attenuation = 20.0 * Math.Log10(Math.Abs(outp.currentDistribution[1].Y / outp.currentDistribution[kn].Y));
            return outp.currentDistribution[kn].Y;
        }

        /**********************************************************************/
        private void writeSignalChartFile()
        {

            SimUtil.Charting.ChartFile cf1 = new SimUtil.Charting.ChartFile(ChartFileName.FromDataFileName(this.p.filename, ChartFileName.ChartType.SIGNAL_CHART));
            cf1.NumCharts = 4; // We need to write 4 things, source and 3 signal channels
            cf1.Title = "Signal Measured On the Receiver";

            cf1.XDesc = "Time [sec]";
            cf1.YDesc[0] = "Source signal " + (p.bVoltSrc ? "[V]" : "[Amp]");
            cf1.YDesc[1] = "Signal 1 [microVolt]";
            cf1.YDesc[2] = "Signal 2 [microVolt]";
            cf1.YDesc[3] = "Signal 3 [microVolt]";

            // Scaling additionally by 10^N, where N is the oreder of magnitude difference between
            // signal and source
            srcSigScale = Math.Pow(10.0, Math.Floor(Math.Log10(Math.Abs(ddu1 / (p.bVoltSrc ? p.v0 : p.srcCur))))) * 1e6;
            // srcSigScale is 10^floor(log10|ddu1/source|)·1e6. For example, ddu1 = 3e-6 V over 10
            // V gives 1e-7·1e6 = 0.1, which puts the source on the microvolt scale of the signals.
            string srcSigTitle = "Source signal*" + srcSigScale.ToString() + " " + (p.bVoltSrc ? "[V]" : "[Amp]");
            cf1.YDesc[0] = srcSigTitle;

            // Same sampling as fourier(): j / 10 selects the stored column.
            for (int j = 1; j < nn + kf; j += 10)
            {
                double sig;
                double syg = Math.Sin(2.0 * Math.PI * p.fi * j * p.t);
                if (syg <= 0.0) sig = -Math.Pow(-syg, p.ki);
                else sig = Math.Pow(syg, p.ki);

                double sig0 = p.bVoltSrc ? p.v0 * sig : p.srcCur * sig;

                cf1.SetX(j * p.t);
                cf1.SetY(0, sig0 * srcSigScale);
                // Converted to microvolts and negated.
                cf1.SetY(1, -1e6 * outp.signal[1, j / 10]);
                cf1.SetY(2, -1e6 * outp.signal[2, j / 10]);
                cf1.SetY(3, -1e6 * outp.signal[3, j / 10]);

                cf1.NextDataPoint();
            }

            cf1.Write();

        }

        /**********************************************************************/
        private void writeCurrentDistributionFile(int kn)
        {
            SimUtil.Charting.ChartFile cf = new SimUtil.Charting.ChartFile(
                ChartFileName.FromDataFileName(p.filename, ChartFileName.ChartType.CURRENT_DISTRIBUTION_CHART));

            cf.NumCharts = 1;
            cf.Title = "Current Distribution";
            cf.YDesc[0] = "Current [dB] (vs max)";
            cf.XDesc = "Depth [m]";

            for (int k = 1; k <= kn; k++)
            {
                // Entries with X = 0 were never filled. The data point still advances, so rows
                // stay aligned.
                if (outp.currentDistribution[k].X != 0)
                {
                    cf.SetX(outp.currentDistribution[k].X);
                    // Plotted as −20·log10|I|: 0.1 A gives 20 dB.
                    cf.SetY(0, 20.0 * Math.Log10(Math.Abs(1f / outp.currentDistribution[k].Y)));
                }
                cf.NextDataPoint();
            }

            cf.Write();

        }
        /**********************************************************************/
        private void printErEz()
        {
        }

        /**********************************************************************/
        private void computeErEz()
        {
            for (int j = 1; j < p.nz; j++)		// computing Er,Ez
            {
                for (int i = 2; i <= p.nr; i++)
                {
                    // Er comes from the forward z difference of H. Ez is H/r plus the average of
                    // the forward and backward r differences. i runs 2..nr so that i − 1 and i + 1
                    // exist.
                    er[i, j] = -(h[i, j + 1] - h[i, j]) / h2[j] * rm[i, j] * 1.25e-6;
                    ez[i, j] = ((h[i, j] / r[i]) + (h[i + 1, j] - h[i, j]) / 2.0 / h1[i] + (
                        h[i, j] - h[i - 1, j]) / 2.0 / h1[i - 1]) * rm[i, j] * 1.25e-6;
                }
            }
        }

        /**********************************************************************/
        private void computeSrcSignal(double tt)
        {
            // The shaped source is sign(sin)·|sin|^ki. With ki = 1 it is a pure sine; at sin = 0.5
            // with ki = 2 the value is 0.25. Math.Sign(0) = 0 keeps zero crossings at zero.
            double dum4 = Math.Sin(2.0 * Math.PI * p.fi * tt);
            int sign1 = Math.Sign(dum4);
            double dum5 = sign1 * Math.Pow(Math.Abs(dum4), p.ki);

            // ee follows the calibrated e0, while vv uses v0 directly.
            ee = e0 * dum5; // Setting the signal at the current time step
            vv = p.v0 * dum5;  // the same
        }


        /**********************************************************************/
        private void measureSignalHorizWell()
        {
            udg1 = udg2 = udg3 = 0.0;		// Initializing the signals
            // Ez is integrated along the outer column from nzg. Each sum stops at its own end
            // node, so the longer ranges include the shorter ones.
            for (int j = nzg; j <= p.nz - 1; j++)
            {
                double rmf = ez[p.nr, j];
                if (j <= nzg1) udg1 += rmf * h2[j]; // Computing Horz Well signals
                if (j <= nzg2) udg2 += rmf * h2[j];
                if (j <= nzg3) udg3 += rmf * h2[j];
            }
        }
        /// <summary>
        /// getReleaseInfo() - Subroutine for writing the program name and version
        /// </summary>
        /// <returns></returns>
        private string GetReleaseInfo()
        {
            string outTxt = "EM MWD Telemtry Channel Simulator\n";
            outTxt += "(C) Bratelix Software Consulting, Inc.\n";

            return outTxt;
        }
        /**********************************************************************/
        private void debugPrintField()
        {
            outp.stream.WriteLine("H1[{0}]={1} H2[{2}]={3} R[{4}]={5}\n",
                10, h1[10],
                10, h2[10],
                10, r[10]
                );

            for (int i = kn - 10; i <= km + 10; i++)
            {
                outp.stream.Write("UDD Er: j={0} ", i);
                for (int j = 1; j <= 10; j++)
                {
                    outp.stream.Write("{0:F10} ", er[j, i]);
                }
                outp.stream.WriteLine();
            }
            outp.stream.WriteLine();
            for (int i = kn - 10; i <= km + 10; i++)
            {
                outp.stream.Write("UDD Ez: j={0} ", i);
                for (int j = 1; j <= 10; j++)
                {
                    outp.stream.Write("{0:F10} ", ez[j, i]);
                }
                outp.stream.WriteLine();
            }
            outp.stream.WriteLine();
            for (int i = kn - 10; i <= km + 10; i++)
            {
                outp.stream.Write("UDD H: j={0} ", i);
                for (int j = 1; j <= 10; j++)
                {
                    outp.stream.Write("{0:F10} ", h[j, i]);
                }
                outp.stream.WriteLine();
            }
            outp.stream.WriteLine();
            for (int i = kn - 10; i <= km + 10; i++)
            {
                outp.stream.Write("UDD RM: j={0} ", i);
                for (int j = 1; j <= 10; j++)
                {
                    outp.stream.Write("{0:F10} ", rm[j, i]);
                }
                outp.stream.WriteLine();
            }
            outp.stream.WriteLine();
            outp.stream.WriteLine("UDD: Er[{0},{1}]={2}", 2, kn - 12, er[2, kn - 12]);
            outp.stream.WriteLine("UDD: Er[{0},{1}]={2}", 2, km + 12, er[2, km + 12]);
            outp.stream.WriteLine("UDD: VoltTop={0}", voltTop);
        }
    }
}
