/*
 * Relates directivity Q, sound power level SWL, distance r and sound pressure level SPL through
 * SPL = SWL + 10·log10(Q / (4πr²)). The four-argument constructor stores three known values and
 * gets the fourth from solveFor with the same index and arguments. Save writes the five fields as
 * a binary record, and openFile, used by the string constructor, reads them back.
 */
using System;
using System.IO;

namespace Sound_Power_Pressure_Calculator
{
    [Serializable()]
    class equation
    {
        public equation(int index, double a, double b, double c)
        {
            this.index = index; 
            // The meaning of a, b and c depends on index: for 0 they are SWL, r, SPL, otherwise a
            // is Q. An index outside 0 to 3 sets only index, leaving the rest 0.
            if (index == 0)
            {
                this.SWL = a;
                this.r = b;
                this.SPL = c;
                this.Q = solveFor(0, a, b, c); 
            }
            if (index == 1)
            {
                this.Q = a;
                this.r = b;
                this.SPL = c;
                this.SWL = solveFor(1, a, b, c); 
            }
            if (index == 2)
            {
                this.Q = a;
                this.SWL = b;
                this.SPL = c;
                this.r = solveFor(2, a, b, c); 
            }
            if (index == 3)
            {
                this.Q = a;
                this.SWL = b;
                this.r = c;
                this.SPL = solveFor(3, a, b, c); 
            }
        }
        public equation(string filename)
        {
            this.openFile(filename);
        }

        public int index; //0: Q, 1: SWL, 2: r, 3: SPL
        public double Q; 
        public double SWL;
        public double r; 
        public double SPL;
        
        public decimal splToSp(double x)
        {
            // Uses the 20 µPa reference, so 94 dB gives about 1.0 Pa.
            return (decimal) (Math.Pow(10, x / 20) * 0.00002);
        }

        public decimal spToSpl(double x)
        {
            // An input of 0 gives negative infinity, and casting that to decimal throws
            // OverflowException.
            return (decimal) (20 * Math.Log10(x * 50000));
        }

        public decimal swlToSw(double x)
        {
            // Reference power is 10^-12 W, so 120 dB gives 1 W.
            return (decimal) (Math.Pow(10, x / 10) * Math.Pow(10, -12));
        }

        public decimal swToSwl(double x)
        {
            return (decimal)(10 * Math.Log10(x * Math.Pow(10, 12)));
        }

        public double solveFor(int index, double a, double b, double c)
        {
            if (index == 0)
            {
                return (4 * b * b * Math.PI * Math.Pow(10, (c - a) / 10));
            }
            else if (index == 1)
            {
                return (c + 10 * (Math.Log10(4 * b * b * Math.PI / a)));
            }
            else if (index == 2)
            {
                return Math.Sqrt(Math.Pow(10, (b - c) / 10) * a / 4 / Math.PI);
            }
            else
            {
                // Any index other than 0 to 2 lands here: Q=1, SWL=100, r=1 gives 100 −
                // 10·log10(4π) ≈ 89.0 dB.
                return b - 10 * Math.Log10(4 * c * c * Math.PI / a);
            }
        }

        public void Save(string filepath)
        {
            using (Stream stream = File.OpenWrite(filepath))
            using (BinaryWriter bin = new BinaryWriter(stream))
            {
                // The record is one Int32 then four doubles, 36 bytes. openFile reads them in this
                // order, so the two methods must change together.
                bin.Write(this.index);
                bin.Write(this.Q);
                bin.Write(this.SWL);
                bin.Write(this.r);
                bin.Write(this.SPL);
            }
        }

        public void openFile(string filepath)
        {
            using (Stream stream = File.OpenRead(filepath))
            using (BinaryReader bin = new BinaryReader(stream))
            {
                this.index = bin.ReadInt32();
                this.Q = bin.ReadDouble();
                this.SWL = bin.ReadDouble();
                this.r = bin.ReadDouble();
                this.SPL = bin.ReadDouble();
            }
        }
    }
}
