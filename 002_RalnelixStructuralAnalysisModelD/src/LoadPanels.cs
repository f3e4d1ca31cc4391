/*
 * Stores load panels and builds them from a full set of panel settings. The building Add creates
 * the panel from id and name, copies each other argument onto the matching property, then stores
 * and returns it. RemoveAll deletes stored entries by their two-dimensional member type.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System;
using System.Linq;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LoadPanels : ProjectCollectionBase
    {
        public void Add(LoadPanel loadPanel)
        {
            base.Add(loadPanel);
        }

        public LoadPanel Add(Int32 id, String Name, PanelType PanelType,
            Double maxAngleForTranfer, LoadTransferMethod loadTranferMethod,
            LoadTransferDirection loadTransferDirection, Double eccentricity, PanelLCSType panelLCSType,
            SelectionOfEntities selectionOfEntities, SupportMemberValidityRange suppMemValidityRange,
            Boolean swapOrientation, Double lcsAngle, Member2dGeometries tableOfGeometry)
        {
            // Only id and name go through the constructor; the other settings are assigned
            // afterwards.
            LoadPanel loadPanel = new LoadPanel(id, Name);

            loadPanel.PanelType = PanelType;
            loadPanel.MaxAngleForTranfer = maxAngleForTranfer;
            loadPanel.LoadTranferMethod = loadTranferMethod;
            loadPanel.LCSAngle = lcsAngle;
            loadPanel.LoadTransferDir = loadTransferDirection;
            loadPanel.MaxEccentricity = eccentricity;
            loadPanel.PanelLcsType = panelLCSType;
            loadPanel.SelectionOfEntities = selectionOfEntities;
            loadPanel.SuppMemValidityRange = suppMemValidityRange;
            loadPanel.SwapOrientation = swapOrientation;
            loadPanel.TableOfGeometry = tableOfGeometry;
            
            base.Add(loadPanel);
            return loadPanel;
        }

        public void RemoveAll(Member2dType type)
        {
            // The matching panels are copied into a list first, so the collection is not changed
            // while Values is still being enumerated; entries that are not Member2d are skipped by
            // OfType, and each match is then removed by name.
            var panels = Values.OfType<Member2d>().Where(m => m.Type == type).ToList();
            foreach (var panel in panels)
            {
                this.Remove(panel.Name);
            }
        }
    }
}
