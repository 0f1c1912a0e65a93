/*
 * Decides which electric component may sit under which parent in a TreeView, and builds tagged
 * nodes for new components. CreateNode turns a short string code or a QuadroCustomTag into an
 * IElectricComponents object and wraps it in a TreeNode whose Tag is that object. It then checks
 * the node with IsValidNode against the intended parent and returns null when the code is unknown
 * or the placement is refused. The object overload of IsValidNode applies the same rules to a code
 * before any node exists. The manager holds no state, and CreateNode never attaches the node to
 * the tree.
 */
using System.Windows.Forms;

namespace Norrarel
{
    public class ElectricComponentsManager
    {

        public ElectricComponentsManager()
        {
        }

        /// <summary>
        /// A null parent means a root placement and is always allowed. Otherwise both tags must be
        /// IElectricComponents, and the parent must not be a Load, Multimetro, Lamp, Scaricatore,
        /// ToRiferimento, Orologio, or a QuadroCustomSymbol with Leaf set. A Distribuzione or
        /// FromRiferimento may not have any parent at all.
        /// </summary>
        public bool IsValidNode(TreeNode ActiveNode, TreeNode ParentNode)
        {

            if (ParentNode == null) {return true;}

            if (ParentNode.Tag == null) { return false; }

            IElectricComponents PResultTag = ParentNode.Tag as IElectricComponents;
            if (PResultTag == null) { return false; }

            IElectricComponents ActiveT = ActiveNode.Tag as IElectricComponents;
            if (ActiveT == null) { return false; }

            if (PResultTag is Load) { return false; }
            if (PResultTag is Multimetro) { return false; }
            if (ActiveT is Distribuzione && ParentNode != null) { return false; }
            if (PResultTag is Lamp) { return false; }
            if (PResultTag is Scaricatore) { return false; }
            if (ActiveT is FromRiferimento && ParentNode != null) { return false; }
            if (PResultTag is ToRiferimento) { return false; }
            if (PResultTag is Orologio) { return false; }
            if (PResultTag is QuadroCustomSymbol && PResultTag.Leaf == true) { return false; }

            return true;
        }

        /// <summary>
        /// Checks a component before its node exists. A string is judged by the same rules, with
        /// "DISTR" and "FROMREF" standing for Distribuzione and FromRiferimento. Any other value,
        /// such as a QuadroCustomTag, is refused only under a leaf QuadroCustomSymbol.
        /// </summary>
        public bool IsValidNode(object PreActiveNode, TreeNode ParentNode)
        {

            if (ParentNode == null) { return true; }

            if (ParentNode.Tag == null) { return false; }

            IElectricComponents PResultTag = ParentNode.Tag as IElectricComponents;
            if (PResultTag == null) { return false; }

            if (PreActiveNode is string)
            {
                string ActiveType = PreActiveNode as string;
                if (PResultTag is Load) { return false; }
                if (PResultTag is Multimetro) { return false; }
                if (ActiveType == "DISTR" && ParentNode != null) { return false; }
                if (PResultTag is Lamp) { return false; }
                if (PResultTag is Scaricatore) { return false; }
                if (ActiveType == "FROMREF" && ParentNode != null) { return false; }
                if (PResultTag is ToRiferimento) { return false; }
                if (PResultTag is Orologio) { return false; }
                if (PResultTag is QuadroCustomSymbol && PResultTag.Leaf == true) { return false; }
            }
            else
            {
                if (PResultTag is QuadroCustomSymbol && PResultTag.Leaf == true) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Returns null for a null argument, an unrecognised code or a refused placement; the codes
        /// are matched case-sensitively, so "mt" creates nothing.
        /// </summary>
        public TreeNode CreateNode(object tagcomponentname, TreeNode ParentNode)
        {
            IElectricComponents item = null;
            if (tagcomponentname is string)
            {
                switch (tagcomponentname as string)
                {
                    case "MT":
                        item = new MagnetoTermico();
                        break;
                    case "DIFF":
                        item = new Differenziale();
                        break;
                    case "MTDIFF":
                        item = new BloccoDifferenziale();
                        break;
                    case "LOAD":
                        item = new Load();
                        break;
                    case "FUSE":
                        item = new Fusibile();
                        break;
                    case "DISTR":
                        item = new Distribuzione();
                        break;
                    case "MULT":
                        item = new Multimetro();
                        break;
                    case "SPD":
                        item = new Scaricatore();
                        break;
                    case "TRAFO":
                        item = new Trasformatore();
                        break;
                    case "LAMP":
                        item = new Lamp();
                        break;
                    case "FROMREF":
                        item = new FromRiferimento();
                        break;
                    case "TOREF":
                        item = new ToRiferimento();
                        break;
                    case "SEZ":
                        item = new Sezionatore();
                        break;
                    case "IPOT":
                        item = new InterPotenza();
                        break;
                    case "FUM":
                        item = new FusibileManovra();
                        break;
                    case "FUF":
                        item = new FusibileSezionatore();
                        break;
                    case "OROL":
                        item = new Orologio();
                        break;
                    case "TRIS":
                        item = new TrafoIsol();
                        break;
                    case "APA":
                        item = new AperturaAuto();
                        break;
                }
            }

            if (tagcomponentname is QuadroCustomTag)
            {
                QuadroCustomTag tc = tagcomponentname as QuadroCustomTag;
                // Builds the custom symbol from the fields the tag carries.
                item = new QuadroCustomSymbol(tc.name, tc.text, tc.leaf, tc.drawable
                                        , tc.numeromoduli, tc.ComponentSymbol
                                        , tc.DrawerStartX, tc.DrawerEndX, tc.DrawerSingle, tc.DrawerFirsr
                                        , tc.DrawerMiddle, tc.DrawerLast, tc.DisplayTypes);
            }

            if (item != null)
            {
                // The node text comes from the component's Name, and the component itself goes
                // into Tag, where IsValidNode reads it.
                TreeNode node = new TreeNode(item.Name);

                node.Tag = item;

                // node is typed TreeNode, so this calls the TreeNode overload rather than the one
                // taking object.
                if (IsValidNode(node, ParentNode))
                {
                    return node;
                }
                else
                {
                    return null;
                }
            }

            return null;
        }

    }
}
