/*
 * Finds the component in an annotation's drawing view that owns a visible straight silhouette edge
 * whose endpoints exactly equal those of the given edge. It walks each visible component, then
 * that component's visible silhouette edges. It returns the first match, or null if nothing
 * matches or any exception is raised during the search.
 */
using System;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace DraveTra.RenriMex.Kernel


{


    public partial class BomExporter
    {
        #region Métodos

        private Component2 FindMatchingComponent(Annotation annotation, SilhouetteEdge edge)
        {
            try
            {
                // The annotation's owning view sets the scope: only components and edges visible
                // in this view are searched.
                View view = annotation.Owner;

                foreach (Component2 component in view.GetVisibleComponents())
                {
                    // Components with no visible silhouette edges give null here and are skipped.
                    object[] visibleEntities = view.GetVisibleEntities2(component, (int)swViewEntityType_e.swViewEntityType_SilhouetteEdge);

                    if (visibleEntities == null)
                    {
                        continue;
                    }

                    foreach (SilhouetteEdge entity in visibleEntities)
                    {
                        var curve = entity.GetCurve();

                        if (curve == null)
                        {
                            continue;
                        }

                        // Only straight edges are compared, so a non-line curve can never produce
                        // a match.
                        if (curve.IsLine())
                        {
                            var s1 = entity.GetStartPoint();
                            var e1 = entity.GetEndPoint();

                            var s2 = edge.GetStartPoint();
                            var e2 = edge.GetEndPoint();

                            // Exact equality on X, Y and Z of both endpoints. An edge with swapped
                            // start and end, or with tiny coordinate drift, does not match.
                            if (s1.ArrayData[0] == s2.ArrayData[0] &&
                                s1.ArrayData[1] == s2.ArrayData[1] &&
                                s1.ArrayData[2] == s2.ArrayData[2] &&
                                e1.ArrayData[0] == e2.ArrayData[0] &&
                                e1.ArrayData[1] == e2.ArrayData[1] &&
                                e1.ArrayData[2] == e2.ArrayData[2])
                            {
                                // The first match in the view's component order wins, even if
                                // later components share the same edge.
                                return component;
                            }
                        }
                        else
                        {
                            object[] circleParam = curve.CircleParams;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Reached both when nothing matched and after any swallowed exception, so callers
            // cannot tell the two apart.
            return null;
        }
        #endregion
    }
}
