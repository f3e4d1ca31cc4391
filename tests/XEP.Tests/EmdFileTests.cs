/*
 * Loads each kind of EMD file from literal text and checks the typed values its getters return, as
 * well as the errors it raises. Load feeds the text as UTF-8 into the file object and returns that
 * same object, so a test can chain straight into a getter. The member setup test changes
 * longitudinal reinforcement, saves to a stream and reloads the text into a fresh file to show the
 * change survived. The section checks test writes to a temporary directory, reloads and rewrites
 * the file, and compares the text with the expected layout.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.EmdFiles.Interface;
using Xunit;

namespace XEP.Tests
{
    public class EmdFileTests
    {
        /// <summary>
        /// Keeping the concrete type T lets calls such as GetTendonBars follow without casts.
        /// </summary>
        private static T Load<T>(T file, string text) where T : IXEP_BaseEmdFile
        {
            file.Load(new MemoryStream(Encoding.UTF8.GetBytes(text)));
            return file;
        }

        [Fact]
        public void TendonFilesReadTheirRecords()
        {
            // Inside this verbatim string a doubled quote is one quote, so the file holds "T 1"
            // quoted, and the TendonLink assertion shows the inner space is kept.
            var bars = Load(new XEP_TendonEmdFile(), @"(:TendonBar
  (:Section :ID 3
    (:Bar :X 0.1 :Y -0.25 :&Tendon ""T 1"" :TendonSectionID 7 )
  )
)").GetTendonBars();
            // Single proves there is exactly one bar, and its SectionID 3 comes from the enclosing
            // Section.
            Assert.Equal(3, bars.Single().SectionID);
            Assert.Equal(-0.25, bars[0].Y);
            Assert.Equal("T 1", bars[0].TendonLink);

            var geom = Load(new XEP_TendonGeomEmdFile(), @"(:TendonGeom :DuctDiam 0.08 :NumElemnsInTendon 12 :NumTendonsInGroup 2 :@Material 5 :DuctMaterial 1 :TendonType Pretensioned
  (:PrestressLC :@ConStages 2 )
)").GetTendonData();
            Assert.Equal(0.08, geom.D);
            Assert.Equal(XEP_eTendonBarType.Pretensioned, geom.TendonType);
            // The :@ConStages value 2 comes back as the string "2".
            Assert.Equal("2", geom.PrestressLcData.ConStageId);
            // StageRemovingData is absent from the text and reads as an empty ConStageId rather
            // than null or an exception.
            Assert.Equal("", geom.StageRemovingData.ConStageId);

            var losses = Load(new XEP_TendonLossesEmdFile(), @"(:TendonLosses
  (:Section :ID 1
    (:Loss :ID 11 :FrictionalLoss 10.5 :AnchorageSetLoss 3 :ShortTermRelax 1 :SAT 0 :RelaxationPassed 2 :RelaxationToBePassed 4 :IsValid 1 )
  )
)").GetTendonLosses();
            // LcID is the Loss ID 11, not the Section ID 1, and IsValid 1 reads as true.
            Assert.Equal(11, losses.Single().LcID);
            Assert.Equal(10.5, losses[0].Frictional_loss);
            Assert.True(losses[0].IsValid);

            // This text has no wrapping root element and starts directly with a Section, unlike
            // the tendon bar and loss files.
            var stresses = Load(new XEP_TendonStressesEmdFile(), @"(:Section :ID 4
  (:Stress :ID 12 :FinalStress 1200.5 :SAT 5 :LED 7 :IsValid 0 )
)").GetTendonStresses();
            // SectionID 4 comes from the Section around the Stress, and IsValid 0 reads as false.
            Assert.Equal(4, stresses.Single().SectionID);
            Assert.Equal(1200.5, stresses[0].FinalStress);
            Assert.False(stresses[0].IsValid);
        }

        [Fact]
        public void ConStagesCheckSettingsAndMemberInfoAreRead()
        {
            // The first stage's Name is quoted because it has a space, and its Description is an
            // empty quoted value.
            var stages = Load(new XEP_ConStagesEmdFile(), @"(:ConStages
  (:ConStages :ID 1 :Name ""Stage 1"" :Description """" :LastPhase 0 :Prestressing 1 :MatModifGroup G )
  (:ConStages :ID 2 :Name Final :Description End :LastPhase 1 :Prestressing 0 :MatModifGroup G )
)").GetConStages();
            Assert.Equal(new[] { "Stage 1", "Final" }, stages.Select(s => s.Name));
            // Prestressing 1 maps to IsPrestressing, and LastPhase 1 on the second stage maps to
            // IsLast.
            Assert.True(stages[0].IsPrestressing);
            Assert.True(stages[1].IsLast);
            // A stage that has only an ID causes InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Load(new XEP_ConStagesEmdFile(), "(:ConStages\n(:ConStages :ID 1 )\n)").GetConStages());

            var settings = Load(new XEP_CheckSettingsEmdFile(), @"(:CheckSettings
  (:Checks
    (:CapacityNM 1 )
    (:ShearAndTorsionVT 0 )
    (:InteractionNMVT 1 )
    (:StressLimitationConReinf 0 )
    (:StressLimitationPrestress 1 )
    (:CrackWidth 1 )
    (:DetailingProvision 0 )
  )
)").GetCheckSettingsData();
            // Each property holds the 0 or 1 of the Checks child with the same name.
            Assert.Equal(new[] { 1, 0, 1, 0, 1, 1, 0 }, new[] { settings.CapacityNM, settings.ShearAndTorsionVT, settings.InteractionNMVT,
                settings.StressLimitationConReinf, settings.StressLimitationPrestress, settings.CrackWidth, settings.DetailingProvision });

            // The quoted member name keeps its inner space.
            Assert.Equal("Beam 1", Load(new XEP_MemberInfoEmdFile(), "(:Member\n  (:Name \"Beam 1\" )\n)").GetMemberName());
            // Length 6.5 is read as a number and IsPrismatic 1 as true.
            var member1D = Load(new XEP_1DMemberInfoEmdFile(), "(:Member\n  (:Length 6.5 )\n  (:IsPrismatic 1 )\n)");
            Assert.Equal(6.5, member1D.GetMemberLength());
            Assert.True(member1D.IsPrismatic());
        }

        [Fact]
        public void SlsInternalForcesAreFoundBySectionId()
        {
            var file = Load(new XEP_SLSInternalForcesEmdFile(), @"(:Section :ID 1
  (:InternalForcesSLS :ID 5
    (:Char :N 1 :My 2 :Mz 3 :Mx 4 :Vy 5 :Vz 6 :CombiKey C1
      (:Primary :N 10 :My 0 :Mz 0 :Mx 0 :Vy 0 :Vz 0 )
    )
  )
)
(:Section :ID 2
  (:InternalForcesSLS :ID 6
    (:Quasi :N -1 :My 0 :Mz 0 :Mx 0 :Vy 0 :Vz 0 :CombiKey C2 )
  )
)");
            // On this two-section file the overload without an ID throws
            // InvalidOperationException, so the calls below pass a section ID.
            Assert.Throws<InvalidOperationException>(() => file.GetInternalForces());

            var first = file.GetInternalForces(1).Single();
            Assert.Equal(5, first.ID);
            // Name() gives the combination element's name, Char, while ID is the enclosing
            // InternalForcesSLS ID 5.
            Assert.Equal("Char", first.Name());
            // Single proves exactly one sub-combination is valid: the Primary child, with N 10.
            var primary = first.InternalForceSubCombiData.Single(s => s.IsValid);
            Assert.Equal(10, primary.N);
            // Written out and read back, each sub-combination keeps its name and values.
            first.CreateFromEmdElement(first.CreateEmdElement());
            var primaryAgain = first.InternalForceSubCombiData.Single(s => s.Name == "Primary");
            Assert.True(primaryAgain.IsValid);
            Assert.Equal(10, primaryAgain.N);

            var second = file.GetInternalForces(2).Single();
            // Quasi has no sub-combination children, and its own N -1 and CombiKey C2 are read
            // directly.
            Assert.Equal(-1, second.N);
            Assert.Equal("C2", second.CombiKey);
            // An ID that matches no section gives an empty result, not an exception.
            Assert.Empty(file.GetInternalForces(9));
        }

        [Fact]
        public void WrongRootNameIsRefused()
        {
            // Only Load runs inside the lambda, so the mismatched Member root is refused at load
            // time.
            Assert.Throws<InvalidOperationException>(() => Load(new XEP_TendonEmdFile(), "(:Member\n  (:Name A )\n)"));
        }

        /// <summary>
        /// Setup tree whose paths the getters follow: member type, design working life, corrosion
        /// attack, reinforcement grouped under the member kind Beam, and creep settings under
        /// Solver. Keys may contain non-ASCII letters such as φ.
        /// </summary>
        private const string c_setup = @"(:MemberData
  (:Concrete
    (:MemberType 0 )
    (:Defaults
      (:MinCover
        (:DesignWorkingLife 50 )
        (:DifferentSurfaces 0 )
        (:CorrosionAttack
          (:Carbonation 2 )
          (:Chlorides 0 )
          (:ChloridesSea 1 )
          (:FreezeThaw 0 )
          (:Chemical 3 )
        )
      )
      (:Reinforcement
        (:Beam
          (:Longitudinal
            (:Upper
              (:Diameter 0.016 )
              (:TypeOfCover 0 )
              (:Cover 0.035 )
            )
          )
          (:Stirrups
            (:@Material B500 )
            (:Diameter 0.008 )
            (:NumberOfCuts 2 )
            (:Angle 90 )
          )
        )
      )
    )
    (:Solver
      (:General
        (:Creep
          (:Typeφ 1 )
          (:φ 2.5 )
          (:RH 70 )
        )
      )
    )
  )
)";

        [Fact]
        public void MemberSetupIsReadAndLongitudinalChangeIsSaved()
        {
            var file = Load(new XEP_MemberDataFromSetupEmdFile(), c_setup);
            Assert.Equal(0, file.GetMemberType());
            Assert.Equal(50, file.GetDesignWorkingLife());
            Assert.Equal(3, file.GetCorrosionAttack().Chemical);
            Assert.Equal(2.5, file.GetCreepSetupData().Phi);
            // GetStirrups and GetLongitudinal take the member kind, here Beam, which names the
            // branch under Reinforcement.
            var stirrups = file.GetStirrups("Beam");
            Assert.Equal("B500", stirrups.RefMaterial);
            Assert.Equal(2, stirrups.NumOfCuts);

            var longitudinal = file.GetLongitudinal("Beam");
            Assert.Equal(0.035, longitudinal.LongItems.Single().Cover);
            // Editing the existing Upper item and appending Lower covers both an update and an
            // insert.
            longitudinal.LongItems[0].Cover = 0.05;
            longitudinal.LongItems[0].TypeOfCover = 1;
            longitudinal.LongItems.Add(new XEP_LongitudinalItemIO { Name = "Lower", Diameter = 0.02, Cover = 0.04 });
            file.SetLongitudinal(longitudinal, "Beam");

            var stream = new MemoryStream();
            file.Save(stream);
            // A fresh file loads the saved text, so only what Save actually wrote can satisfy the
            // checks.
            var reread = Load(new XEP_MemberDataFromSetupEmdFile(), Encoding.UTF8.GetString(stream.ToArray())).GetLongitudinal("Beam");
            Assert.Equal(new[] { "Upper", "Lower" }, reread.LongItems.Select(i => i.Name));
            Assert.Equal(0.05, reread.LongItems[0].Cover);
            // Diameter 0.016 was never edited and survives the write unchanged.
            Assert.Equal(0.016, reread.LongItems[0].Diameter);
            Assert.Equal(1, reread.LongItems[0].TypeOfCover);
            Assert.Equal(0.04, reread.LongItems[1].Cover);
        }

        [Fact]
        public void SectionChecksFileIsWritten()
        {
            var file = new XEP_SectionCheckEmdFile();
            file.SetTemplateName("Crack template", "CheckCrackWidth", true);
            file.SetTemplateName("ULS template", "CheckCapacityResponse", true);
            // This clears the selection that SetTemplateName made, so the expected text shows
            // CheckCapacityResponse with IsActive 0.
            file.SetSelectedByName("ULS template", false);
            file.SetAddDataName("My data");
            // An unknown check name throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => file.SetTemplateName("x", "NoSuchCheck", true));

            string dir = Path.Combine(Path.GetTempPath(), "xep-tests-" + Guid.NewGuid());
            // The directory does not exist before the first call, and the second call writes over
            // the existing file.
            file.SaveFile(dir);
            file.SaveFile(dir);
            string path = Path.Combine(dir, "SectionChecks.emd");
            // Line endings are normalised to \n so the comparison holds whether SaveFile writes
            // CRLF or LF.
            string text = File.ReadAllText(path).Replace("\r\n", "\n");
            var loaded = new XEP_SectionCheckEmdFile();
            using (var stream = File.OpenRead(path))
                loaded.Load(stream);
            // Saving the loaded copy must reproduce the same text, which shows Load and SaveFile
            // round-trip.
            loaded.SaveFile(dir);
            Assert.Equal(text, File.ReadAllText(path).Replace("\r\n", "\n"));
            Directory.Delete(dir, true);

            // Every check in both groups is written with IsActive, and only the crack template
            // stays 1; AddData comes before Checks.
            Assert.Equal(@"(:SectionChecks
  (:AddData ""My data"" )
  (:Checks
    (:ULS
      (:CheckCapacityResponse :IsActive 0 )
      (:CheckCapacityDiagram :IsActive 0 )
      (:CheckShearAndTorsion :IsActive 0 )
      (:CheckDetailingProvision :IsActive 0 )
    )
    (:SLS
      (:CheckStressLimitation :IsActive 0 )
      (:CheckCrackWidth :IsActive 1 )
      (:CheckDeflection :IsActive 0 )
    )
  )
)
".Replace("\r\n", "\n"), text);
        }
    }
}
