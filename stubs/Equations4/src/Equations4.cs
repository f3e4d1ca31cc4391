// Stand-in for the calculation engine Equations4 (not in the tree): only the members the Builder calls.
// A plain engine: a calculation is a list of variables "name = expression"; a compiled .clc is a text file
// with the header line CLC followed by those variables, and the C# code is written from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Equations4 {
    public enum eCheckType { eBuild, eResultShell }

    public static class Loader {
        /// <summary>Whether calculations may hold constants; the Builder turns it off at start.</summary>
        public static bool IsConst_Allowed { get; set; } = true;
    }

    public static class Constants {
        /// <summary>The shared data folder of this machine (not a fixed path).</summary>
        public static string PublicDataFolder =>
            Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), "Equations4" );
    }

    internal class TVariable {
        public string Name;
        public string Expression;
    }

    /// <summary>A compiled calculation read from a .clc file.</summary>
    public class TCalculation {
        internal const string Header = "CLC";
        internal readonly List<TVariable> Variables = new List<TVariable>();

        public TCalculation( string clcFile, object owner ) {
            string[] lines = File.ReadAllLines( clcFile );
            if( lines.Length == 0 || lines[0] != Header )
                throw new InvalidDataException( "'" + clcFile + "' is not a compiled calculation." );
            for( int i = 1; i < lines.Length; i++ ) {
                int eq = lines[i].IndexOf( '=' );
                if( eq <= 0 )
                    throw new InvalidDataException( "'" + clcFile + "' is damaged at line " + ( i + 1 ) + "." );
                Variables.Add( new TVariable { Name = lines[i].Substring( 0, eq ), Expression = lines[i].Substring( eq + 1 ) } );
            }
        }
    }

    public static class CompileHelper {
        /// <summary>C# code of the calculation as a class; its variables become public fields when asked.</summary>
        public static string GetEntArchitectCode( TCalculation calc, string className, string nameSpace, bool exportVars ) {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( "namespace " + nameSpace + " {" );
            sb.AppendLine( "    public class " + className + " {" );
            if( exportVars )
                foreach( TVariable v in calc.Variables )
                    sb.AppendLine( "        public double " + v.Name + "; // = " + v.Expression );
            sb.AppendLine( "    }" );
            sb.AppendLine( "}" );
            return sb.ToString();
        }
    }
}
