// Stand-in for CalcEditor.TCalcEditor, the calculation editor of the Equations4 engine (not in the tree):
// only the members the Builder calls. It loads a .cls source, compiles it (each line is empty, a "//"
// comment or "name = expression"; any other line is an error) and saves the .clc that TCalculation reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Equations4;

namespace CalcEditor {
    public class TCompileError {
        public string Message { get; internal set; }
    }

    public class TCalcEditor {
        private static readonly Regex Assignment = new Regex( @"^\s*([A-Za-z_]\w*)\s*=\s*(\S.*?)\s*$" );
        private string SourceFile;
        private string[] Source;
        private List<TVariable> Compiled;

        /// <summary>The file SaveCLC writes to.</summary>
        public string FileName { get; set; }

        public void Clear() {
            SourceFile = null;
            Source = null;
            Compiled = null;
            FileName = null;
        }

        public void LoadCLS( string clsFile, object owner ) {
            Clear();
            Source = File.ReadAllLines( clsFile );
            SourceFile = clsFile;
        }

        public List<TCompileError> Compile( bool showErrors, bool debug ) {
            if( Source == null )
                throw new InvalidOperationException( "No calculation is loaded." );
            var errors = new List<TCompileError>();
            var vars = new List<TVariable>();
            for( int i = 0; i < Source.Length; i++ ) {
                string line = Source[i].Trim();
                if( line.Length == 0 || line.StartsWith( "//" ) )
                    continue;
                Match m = Assignment.Match( line );
                if( m.Success )
                    vars.Add( new TVariable { Name = m.Groups[1].Value, Expression = m.Groups[2].Value } );
                else
                    errors.Add( new TCompileError { Message = Path.GetFileName( SourceFile ) + "(" + ( i + 1 ) + "): cannot read '" + line + "'" } );
            }
            Compiled = errors.Count == 0 ? vars : null;
            return errors;
        }

        public void SaveCLC( bool showDialog ) {
            if( Compiled == null )
                throw new InvalidOperationException( "The calculation is not compiled." );
            var lines = new List<string> { TCalculation.Header };
            foreach( TVariable v in Compiled )
                lines.Add( v.Name + "=" + v.Expression );
            File.WriteAllLines( FileName, lines );
        }
    }
}
