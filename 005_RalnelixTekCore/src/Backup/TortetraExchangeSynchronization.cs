/*
 * Keeps export synchronization state between a Tekla model and a backup file named
 * tortetra.backup, stored in a folder under the current model path. InitializeBackupProject, which
 * LoadDataFromBackup also calls, loads the previous run's SynchronizationData into _backupProject
 * and starts an empty _newProject. The Add methods then record details of objects exported in this
 * run into _newProject. MarkUpdatedAndDeletedItems compares the two sets. It reports deletions,
 * gives supports, hinges and rigid arms their stored or newly numbered ids and names, and drops
 * unchanged objects from the export. WriteBackupData then copies the new details into the backup
 * and writes the file back.
 */
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.DataExchange.Enums;
using ReinforcementDetails = Ralnelix.Tek.Interfaces.ReinforcementDetails;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ralnelix.Tek.Core.Backup
{
    public class TortetraExchangeSynchronization : ITortetraExchangeSynchronization
    {
        /// <summary>
        /// Details read from the backup file, set by InitializeBackupProject. The lookup methods
        /// dereference it without a null check, so InitializeBackupProject has to run before them.
        /// </summary>
        private SynchronizationData _backupProject;
        /// <summary>
        /// Details gathered during the current run. The field is null until InitializeBackupProject
        /// runs, so every Add method does nothing before then.
        /// </summary>
        private SynchronizationData _newProject;

        public TortetraExchangeSynchronization(IComponentProvider componentProvider)
        {
            SettingsProvider = componentProvider.Resolve<ISettingsProvider>();
            NotificationService = componentProvider.Resolve<INotificationService>();
            StatusReporter = componentProvider.Resolve<IStatusReporterService>();
            TeklaCore = componentProvider.Resolve<ITeklaCore>();
        }

        private ISettingsProvider SettingsProvider { get; }
        private INotificationService NotificationService { get; }
        private IStatusReporterService StatusReporter { get; }
        private ITeklaCore TeklaCore { get; }

        public void AddDetail<T>(T obj, string guid) where T : ProjectObjectBase
        {
            // Dispatches on the runtime type into the matching _newProject collection, and objects
            // of any other type are ignored. Nodes are stored through GetDetails() without the
            // guid.
            if (obj is Member)
                _newProject?.Beams.Add((obj as Member).GetDetails(guid));
            else if (obj is Member2d)
                _newProject?.Plates.Add((obj as Member2d).GetDetails(guid));
            else if (obj is NodalSupport)
                _newProject?.Supports.Add((obj as NodalSupport).GetDetails(guid));
            else if (obj is MemberHinge)
                _newProject?.Hinges.Add((obj as MemberHinge).GetDetails(guid));
            else if (obj is Node)
                _newProject?.Nodes.Add((obj as Node).GetDetails());
            else if (obj is Member2dGeometries)
                _newProject?.Openings2D.Add((obj as Member2dGeometries).GetDetails(guid));
        }

        public void AddRigidArmDetail(RigidArm obj, Node node1, Node node2)
        {
            _newProject?.RigidArms.Add(obj.GetDetails(node1, node2));
        }

        public void AddReinforcementDetail(string guid, Member member, string memberGuid)
        {
            _newProject?.Reinforcements.Add(new ReinforcementDetail
            {
                Guid = guid,
                Id = member.Id,
                Name = member.Name,
                HostGuid = memberGuid
            });
        }

        public void AddReinforcement2DDetail(string guid, Member2d member, string memberGuid)
        {
            _newProject?.Reinforcement2Ds.Add(new Reinforcement2DDetail
            {
                Guid = guid,
                Id = member.Id,
                Name = member.Name,
                HostGuid = memberGuid
            });
        }

        public void AddFreeBarDetail(string guid, ProjectObjectBase member, string memberGuid)
        {
            // A null host gives Id -1 and Name "NA", so free bars and prads without a host object
            // are still recorded. AddPradMemberDetail has no such fallback and dereferences both
            // objects directly.
            _newProject?.FreeBars.Add(new FreeBarDetail
            {
                Guid = guid,
                Id = member?.Id ?? -1,
                Name = member?.Name ?? "NA",
                HostGuid = memberGuid
            });
        }

        public void AddPradDetail(string guid, ProjectObjectBase member, string memberGuid)
        {
            _newProject?.Prads.Add(new PradDetail
            {
                Guid = guid,
                Id = member?.Id ?? -1,
                Name = member?.Name ?? "NA",
                HostGuid = memberGuid
            });
        }

        public void AddPradMemberDetail(string guid, ProjectObjectBase member, ProjectObjectBase prad)
        {
            _newProject?.PradMembers.Add(new PradMemberDetail
            {
                Guid = guid,
                Id = member.Id,
                Name = member.Name,
                PradId = prad.Id,
                PradName = prad.Name
            });
        }

        public void AddCrossSection(CrossSection crossSection)
        {
            // The BIM section name is both the key and TeklaSection, so two CrossSection objects
            // with the same BIM name share one entry.
            var detail = new CrossSectionDetail
            {
                Guid = crossSection.BIMSectionName,
                Id = crossSection.Id,
                Name = crossSection.Name,
                TeklaSection = crossSection.BIMSectionName,
                TortetraSection = crossSection.FEMSectionName,
                IsGeneral = crossSection.IsGeneralSection(),
                IsNumerical = crossSection.IsNumericalSection()
            };

            // Only general or numerical sections are kept. For any other section, an entry already
            // stored under the same BIM name is removed, so the last call for a name decides
            // whether it stays.
            if (crossSection.IsGeneralSection() || crossSection.IsNumericalSection())
                _newProject?.CrossSections.Add(detail);
            else
                _newProject?.CrossSections.Remove(detail.Guid);
        }

        public void AddMaterial(Material material, string teklaMaterial, string tortetraMaterial)
        {
            // Materials are keyed by the Tekla material name. Only materials whose Tortetra name
            // counts as unknown are kept, and a later known mapping for the same Tekla name
            // removes the earlier entry.
            var unknownMaterial = tortetraMaterial.IsUnknownMaterial();
            var detail = new MaterialDetail
            {
                Guid = teklaMaterial,
                Name = teklaMaterial,
                Id = material.Id,
                TortetraMaterial = tortetraMaterial,
                IsUnknown = unknownMaterial
            };

            if (unknownMaterial)
                _newProject?.Materials.Add(detail);
            else
                _newProject?.Materials.Remove(detail.Guid);
        }

        public IEnumerable<T> GetOldObjects<T>() where T : Detail
        {
            // Maps T to one backup collection. Supports, hinges and rigid arms come from the list
            // forms filled by LoadFromList, the others from the keyed collections. Any other T
            // gives an empty list, and items that are not a T come back as null from the as cast.
            return typeof(T) == typeof(SupportDetail)
                ? _backupProject.SupportsList.Select(x => x as T)
                : typeof(T) == typeof(MemberHingeDetail)
                    ? _backupProject.HingesList.Select(x => x as T)
                    : typeof(T) == typeof(RigidArmDetail)
                        ? _backupProject.RigidArmsList.Select(x => x as T)
                        : typeof(T) == typeof(FreeBarDetail)
                            ? _backupProject.FreeBars.Select(x => x as T)
                            : typeof(T) == typeof(ReinforcementDetail)
                                ? _backupProject.Reinforcements.Select(x => x as T)
                                : typeof(T) == typeof(Reinforcement2DDetail)
                                    ? _backupProject.Reinforcement2Ds.Select(x => x as T)
                                    : typeof(T) == typeof(PradDetail)
                                        ? _backupProject.Prads.Select(x => x as T)
                                        : typeof(T) == typeof(PradMemberDetail)
                                            ? _backupProject.PradMembers.Select(x => x as T)
                                            : new List<T>();
        }

        public string GetGuid(string name)
        {
            // Looks up 1D members first and falls back to 2D members when the name is not found.
            // The result is an empty string if neither matches.
            var guid = GetMemberGuid(name);
            if (string.IsNullOrEmpty(guid))
                guid = GetMember2DGuid(name);

            return guid;
        }

        public string GetNewMemberGuid(string name)
        {
            // Names compare case-insensitively, and the last match wins when several details share
            // a name. Unlike the Get*Guid methods below, this searches the current run rather than
            // the backup.
            return _newProject.Beams.Values.LastOrDefault(x => x.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase))?.Guid ?? string.Empty;
        }

        public string GetMemberGuid(string name)
        {
            return _backupProject.Beams.Values.LastOrDefault(x => x.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase))?.Guid ?? string.Empty;
        }

        public string GetMember2DGuid(string name)
        {
            return _backupProject.Plates.Values.LastOrDefault(x => x.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase))?.Guid ?? string.Empty;
        }

        public string GetOpening2DGuid(string name)
        {
            return _backupProject.Openings2D.Values.LastOrDefault(x => x.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase))?.Guid ?? string.Empty;
        }

        public void RemoveOpening2D(string guid)
        {
            _backupProject.Openings2D.Remove(guid);
        }

        public string GetName(System.Guid guid)
        {
            // The member lookups return null for an unknown guid, so a guid missing from both
            // collections yields null. The guid is used in its default ToString form, lowercase
            // with hyphens, so stored keys in another form do not match.
            var name = GetMemberName(guid);
            if (string.IsNullOrEmpty(name))
                name = GetMember2DName(guid);

            return name;
        }

        public string GetMemberName(System.Guid guid)
        {
            if (!_backupProject.Beams.ContainsKey(guid.ToString()))
                return null;

            return _backupProject.Beams[guid.ToString()].Name;
        }

        public IEnumerable<NodeDetail> GetMemberNodes(System.Guid guid)
        {
            // A missing guid gives an empty list, and a stored detail that is not a MemberDetail
            // gives null.
            return _backupProject.Beams.ContainsKey(guid.ToString())
                ? (_backupProject.Beams[guid.ToString()] as MemberDetail)?.Nodes
                : new List<NodeDetail>();
        }

        public string GetMember2DName(System.Guid guid)
        {
            if (!_backupProject.Plates.ContainsKey(guid.ToString()))
                return null;

            return _backupProject.Plates[guid.ToString()].Name;
        }

        public string GetOpening2DName(System.Guid guid)
        {
            if (!_backupProject.Openings2D.ContainsKey(guid.ToString()))
                return null;

            return _backupProject.Openings2D[guid.ToString()].Name;
        }

        public void LoadDataFromBackup(Project project, ActionType actionType)
        {
            NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Resources.Status_Loading_Synchronization_Info));

            // This also resets _newProject, so anything recorded by Add calls before this point is
            // discarded.
            InitializeBackupProject(actionType);

            // Recreates each stored node in the project with its stored id, name and coordinates,
            // so nodes exported earlier keep their identities.
            _backupProject?.Nodes
                .Cast<NodeDetail>()
                .Select(y => new Node(y.Id, y.Name, y.X, y.Y, y.Z)).ToList()
                .ForEach(x => project.Nodes.Add(x));
        }

        public void InitializeBackupProject(ActionType actionType)
        {
            var filePath = Path.Combine(GetModelPath(), "tortetra.backup");

            // The file is read when it exists and either the settings do not ask for a new project
            // or the action is an update. Otherwise the run starts from an empty backup and every
            // object looks new; for example, CreateNewTortetraProject on with a non-update action
            // ignores an existing file.
            _backupProject = File.Exists(filePath) && (!SettingsProvider.ExchangeSettings.CreateNewTortetraProject || actionType == ActionType.Update)
                   ? filePath.DeSerialize<SynchronizationData>(StatusReporter)
                   : new SynchronizationData();

            // Fills the keyed collections from the list forms the file carries. WriteBackupData
            // does the reverse with LoadIntoList before saving.
            _backupProject.LoadFromList();

            _newProject = new SynchronizationData();
        }

        public void MarkUpdatedAndDeletedItems(Project project)
        {
            // AddDeletedData itself returns early when there is no backup or the mode is
            // UpdateModel.
            if (SettingsProvider.ExchangeSettings.DeleteMembers)
                AddDeletedData(_newProject, project);

            // This runs whether or not DeleteMembers is set. Hinges get stored or new ids and
            // names, and hinges missing from the new data are removed from the backup and listed
            // as deleted, except those ShouldRetainDeletedHingeDetail protects.
            if (_backupProject != null && SettingsProvider.ExchangeSettings.ExportMode != ExportMode.UpdateModel)
                RemoveProjectObjects<MemberHingeDetail, MemberHinge>(_backupProject.Hinges, _newProject.Hinges, project.MemberHinges, project.DeletedMemberHinges, hinge => hinge.Guid ?? "", "H-{0}");

            // Runs last, so unchanged objects are dropped only after the deletion and renaming
            // passes have used the full new data.
            if (SettingsProvider.ExchangeSettings.IgnoreUnchangedMembers)
                RemoveUnChangedData(_newProject, project);
        }

        public void WriteBackupData(Project project)
        {
            // The first six collections keep their backup instance and receive the new details
            // through CopySynchronizationCollection.
            _backupProject.Beams.CopySynchronizationCollection(_newProject.Beams);
            _backupProject.Plates.CopySynchronizationCollection(_newProject.Plates);
            _backupProject.Supports.CopySynchronizationCollection(_newProject.Supports);
            _backupProject.Hinges.CopySynchronizationCollection(_newProject.Hinges);
            _backupProject.RigidArms.CopySynchronizationCollection(_newProject.RigidArms);
            _backupProject.Openings2D.CopySynchronizationCollection(_newProject.Openings2D);

            // Every node still in the project is added to the backup nodes, including nodes loaded
            // from the backup in LoadDataFromBackup.
            project.Nodes.Values
                .Cast<Node>().ToList()
                .ForEach(x => _backupProject.Nodes.Add(x.GetDetails()));

            // From here on, each collection is replaced by an empty one before copying, so the
            // saved file holds only what this run recorded. For example, a material mapped in an
            // earlier run but not passed to AddMaterial now is gone from the file.
            _backupProject.CrossSections = new CrossSectionDetails();
            _backupProject.CrossSections.CopySynchronizationCollection(_newProject.CrossSections);

            _backupProject.Materials = new MaterialDetails();
            _backupProject.Materials.CopySynchronizationCollection(_newProject.Materials);

            _backupProject.Reinforcements = new ReinforcementDetails();
            _backupProject.Reinforcements.CopySynchronizationCollection(_newProject.Reinforcements);

            _backupProject.Reinforcement2Ds = new Reinforcement2DDetails();
            _backupProject.Reinforcement2Ds.CopySynchronizationCollection(_newProject.Reinforcement2Ds);

            _backupProject.FreeBars = new FreeBarDetails();
            _backupProject.FreeBars.CopySynchronizationCollection(_newProject.FreeBars);

            _backupProject.Prads = new PradDetails();
            _backupProject.Prads.CopySynchronizationCollection(_newProject.Prads);

            _backupProject.PradMembers = new PradMemberDetails();
            _backupProject.PradMembers.CopySynchronizationCollection(_newProject.PradMembers);

            // Rebuilds the list forms that get serialized, mirroring LoadFromList after loading.
            _backupProject.LoadIntoList();

            WriteBackupData(GetModelPath(), _backupProject);
        }

        private DetailsCollection GetDeletedHingeDetails()
        {
            // Collects backup hinges whose Guid contains none of the current beam names, checked
            // as a substring. These become the non-removable set, so they survive the deletion
            // pass.
            var unusedMemberHinges = new DetailsCollection();
            foreach (var hinge in _backupProject.Hinges.Values
                .Where(x => !_newProject.Beams.Any(y => x.Guid.Contains(y.Name))))
            {
                unusedMemberHinges.Add(hinge);
            }
            return unusedMemberHinges;
        }

        /// <summary>
        /// True when deletion is off, a backup exists and the mode is not UpdateModel. It is
        /// consulted only for hinges.
        /// </summary>
        private bool ShouldRetainDeletedHingeDetail()
            => !SettingsProvider.ExchangeSettings.DeleteMembers
               && _backupProject != null
               && SettingsProvider.ExchangeSettings.ExportMode != ExportMode.UpdateModel;

        private string GetModelPath()
        {
            // Creates the folder on demand, so loading the backup also creates it when it is
            // missing.
            var modelFolder = Path.Combine(TeklaCore.GetCurrentModelPath(), Resources.Resources.Tortetra_Engineer);
            if (!Directory.Exists(modelFolder))
            {
                Directory.CreateDirectory(modelFolder);
            }
            return modelFolder;
        }

        private void WriteBackupData(string directory, SynchronizationData syncData)
        {
            var teklaBackupFile = Path.Combine(directory, "tortetra.backup");
            if (File.Exists(teklaBackupFile))
            {
                // Resetting the attributes first lets File.Delete succeed on a read-only file,
                // which it would otherwise refuse.
                File.SetAttributes(teklaBackupFile, FileAttributes.Normal);
                File.Delete(teklaBackupFile);
            }
            syncData.Serialize(teklaBackupFile, StatusReporter);
        }

        private void AddDeletedData(SynchronizationData newProject, Project project)
        {
            // Nothing is marked deleted without a backup to compare against, or in UpdateModel
            // mode.
            if (_backupProject == null || SettingsProvider.ExchangeSettings.ExportMode == ExportMode.UpdateModel)
                return;

            NotificationService.Notify(
                new ProgressInfoArgs(-1, Resources.Resources.Status_Marking_Deleted_Data));

            // Nodes go first, and each other collection then fills its own deleted list. Supports
            // and rigid arms also get stored or new ids and names, such as NS-0007 for id 7 or
            // RA-12 for id 12.
            RemoveProjectNodes(_backupProject.Nodes, project.Nodes, project.DeletedNodes);
            RemoveProjectObjects<MemberDetail>(_backupProject.Beams, newProject.Beams, project.Deleted1dMembers);
            RemoveProjectObjects<Member2DDetail>(_backupProject.Plates, newProject.Plates, project.Deleted2dMembers);
            RemoveProjectObjects<OpeningDetail>(_backupProject.Openings2D, newProject.Openings2D, project.Deleted2dOpenings);
            RemoveProjectObjects<SupportDetail, NodalSupport>(_backupProject.Supports, newProject.Supports, project.NodalSupports, project.DeletedNodalSupports, support => support.Guid ?? "", "NS-{0:#######0000}");
            RemoveProjectObjects<RigidArmDetail, RigidArm>(_backupProject.RigidArms, newProject.RigidArms, project.RigidArms, project.DeletedRigidArms, arm => arm.Guid ?? "", "RA-{0}");
        }

        private void RemoveUnChangedData(SynchronizationData newProject, Project project)
        {
            if (_backupProject == null)
                return;

            NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Resources.Status_Marking_UnChanged_Data));

            // Each predicate treats an object as unchanged when the new run holds a detail with
            // the same guid and the joined detail IsEqual to it.
            RemoveUnChangedData<MemberDetail, Member>(_backupProject.Beams, newProject.Beams, project.Members,
                member => newProject.Beams.ContainsKey(member.Guid) && member.IsEqual(newProject.Beams[member.Guid]));

            RemoveUnChangedData<Member2DDetail, Member2d>(_backupProject.Plates, newProject.Plates, project.Members2d,
                member => newProject.Plates.ContainsKey(member.Guid) && member.IsEqual(newProject.Plates[member.Guid]));

            RemoveUnChangedData<SupportDetail, NodalSupport>(_backupProject.Supports, newProject.Supports, project.NodalSupports,
                support => newProject.Supports.ContainsKey(support.Guid) && support.IsEqual(newProject.Supports[support.Guid]));

            RemoveUnChangedData<MemberHingeDetail, MemberHinge>(_backupProject.Hinges, newProject.Hinges, project.MemberHinges,
                mh => newProject.Hinges.ContainsKey(mh.Guid) && mh.IsEqual(newProject.Hinges[mh.Guid]));

            RemoveUnChangedData<RigidArmDetail, RigidArm>(_backupProject.RigidArms, newProject.RigidArms, project.RigidArms,
                ra => newProject.RigidArms.ContainsKey(ra.Guid) && ra.IsEqual(newProject.RigidArms[ra.Guid]));

            RemoveUnChangedData<OpeningDetail, Member2dGeometries>(_backupProject.Openings2D, newProject.Openings2D, project.Member2dOpenings,
                opening => newProject.Openings2D.ContainsKey(opening.Guid) && opening.IsEqual(newProject.Openings2D[opening.Guid]));

            // Called after objects are removed from the project, so nodes used only by unchanged
            // objects are dropped as well.
            RemoveUnUsedNodes(project);
        }

        private void RemoveProjectObjects<T>(DetailsCollection backupData, DetailsCollection newData, MemberIdNamePairCollection deletedCollection, DetailsCollection nonRemovableCollection = null) where T : Detail
        {
            // An empty backup means nothing can have been deleted.
            if (!backupData.Any())
                return;

            // Handles each detail the join returns from the backup against the new data, unless
            // its Guid is in the non-removable set. Such a detail is dropped from the backup,
            // recorded as deleted by id and name, and reported.
            backupData.LeftOuterJoin<T>(newData).ForEach(x =>
            {
                if (nonRemovableCollection == null ||
                    !nonRemovableCollection.Any(y => y.Guid == x.Guid))
                {
                    backupData.Remove(x.Guid);
                    deletedCollection.Add(new MemberIdNamePair(x.Id, x.Name));
                    // 1D and 2D members report their Role, other details their DisplayName, both
                    // passed through the display-name converter.
                    var memberName = x is MemberDetail? (x as MemberDetail).Role : x is Member2DDetail ? (x as Member2DDetail).Role : x.DisplayName;
                    StatusReporter.ReportStatus(string.Format(Resources.Resources.Member_Deleted, EntityNameToDisplayNameConverter.GetDisplayNameForEntity(memberName), x.Name));
                }
            });
        }

        private void RemoveProjectObjects<T, U>(DetailsCollection backupData, DetailsCollection newData, ProjectCollectionBase<U> projectCollection, MemberIdNamePairCollection deletedCollection, System.Func<T, string> getKey, string namingPattern)
            where T : Detail
            where U : ProjectObjectBase
        {
            if (!backupData.Any())
                return;

            // Indexes both sides by the key from getKey and skips empty keys. Duplicate keys keep
            // their first detail, so ToDictionary sees each key only once.
            var backupCollection =
                backupData.Values
                .Where(x => !string.IsNullOrEmpty(getKey(x as T)))
                .GroupBy(x => getKey(x as T))
                .ToDictionary(x => x.Key, x => x.First());

            var newCollection =
                newData.Values
                    .Where(x => !string.IsNullOrEmpty(getKey(x as T)))
                    .GroupBy(x => getKey(x as T))
                    .ToDictionary(x => x.Key, x => x.First());

            // New ids continue from the Id of the last backup entry enumerated. For example, a
            // last Id of 12 gives 13, 14 and so on for new keys.
            var index = backupCollection.LastOrDefault().Value.Id + 1;

            foreach (var newItem in newCollection)
            {
                // The project object is found by the detail's current name. Details with no
                // project object are skipped and keep their id and name.
                var modelData = projectCollection.ContainsKey(newItem.Value.Name)
                    ? projectCollection[newItem.Value.Name]
                    : null;

                if (modelData == null)
                    continue;

                // A key already in the backup reuses its stored id and name. A new key takes the
                // next index and a name from the pattern; for example, "H-{0}" with 13 gives H-13,
                // and "NS-{0:#######0000}" with 7 gives NS-0007.
                var id = !backupCollection.ContainsKey(newItem.Key) ? index++ : backupCollection[newItem.Key].Id;
                var name = !backupCollection.ContainsKey(newItem.Key)
                    ? string.Format(namingPattern, id)
                    : backupCollection[newItem.Key].Name;

                // Both the new detail and the project object get the same id and name, so the
                // written backup and the exported model agree.
                newItem.Value.Id = id;
                newItem.Value.Name = name;

                modelData.Id = id;
                modelData.Name = name;
            }

            // Hinge data passes the protected hinge set when ShouldRetainDeletedHingeDetail holds.
            // Every other type, and hinges otherwise, runs the deletion pass with no exceptions.
            if (backupData.FirstOrDefault() is MemberHingeDetail && ShouldRetainDeletedHingeDetail())
            {
                RemoveProjectObjects<T>(backupData, newData, deletedCollection, GetDeletedHingeDetails());
            }
            else
            {
                RemoveProjectObjects<T>(backupData, newData, deletedCollection);
            }
        }

        private void RemoveProjectNodes<T>(DetailsCollection backupData, ProjectCollectionBase<T> newData, MemberIdNamePairCollection deletedCollection) where T : ProjectObjectBase
        {
            // Project nodes attached to no 2D member, member, rigid arm or opening are added to
            // the deleted list.
            foreach (var node in newData.Values.Cast<Node>().Where(x =>
                !x.Members2d.Any() && !x.Members.Any() && !x.RigidArms.Any() && !x.Member2dOpenings.Any()))
                deletedCollection.Add(new MemberIdNamePair(node.Id, node.Name));

            // Every name in the deleted list, including entries already there, is removed from
            // both the backup and the project, with the node name used as the key in both.
            foreach (var nodeName in deletedCollection.MemberIdNamePairList)
            {
                backupData.Remove(nodeName.MemberName);
                newData.Remove(nodeName.MemberName);
            }
        }

        private void RemoveUnUsedNodes(Project project)
        {
            // A node stays only if one of its member, 2D member, rigid arm or opening keys is
            // still in the matching project collection, and the rest are removed by name. ToList
            // fixes the selection before anything is removed from the collection being read.
            project.Nodes.Values.Cast<Node>().Where(x => !project.Members2d.Any(m => x.Members2d.ContainsKey(m.Key))
                                                  && !project.Members.Any(m => x.Members.ContainsKey(m.Key))
                                                  && !project.RigidArms.Any(m => x.RigidArms.ContainsKey(m.Key))
                                                  && !project.Member2dOpenings.Any(m => x.Member2dOpenings.ContainsKey(m.Key)))
                .ToList()
                .ForEach(x => project.Nodes.Remove(x.Name));
        }

        private void RemoveUnChangedData<T, TU>(DetailsCollection backupData, DetailsCollection newData, ProjectCollectionBase<TU> projectCollection, System.Predicate<T> isEqual)
            where T : Detail
            where TU : ProjectObjectBase
        {
            // For each joined detail the predicate accepts, the object is reported and dropped
            // from the new data by guid and from the project collection by name. It is then
            // neither exported nor counted as using its nodes in the later node pass.
            backupData.Join<T>(newData).Where(x => isEqual(x)).ToList()
                .ForEach(x =>
                {
                    StatusReporter.ReportStatus(string.Format(Resources.Resources.Member_Ignored_As_There_Is_No_Change, x.Name));
                    newData.Remove(x.Guid);
                    projectCollection.Remove(x.Name);
                });
        }
    }
}
