using System.Collections.Generic;
using System.Drawing.Drawing2D;


namespace Norrarel.ToolsPrograms.QuadroDrawer.Relations
{
    /// <summary>
    /// Converts between a flat list of boards, linked through ChildID, and a MultiRootTree of nodes
    /// whose Tag is the board.
    /// </summary>
    public static class MultiRootTreeUtilities
    {
        /*Funzione per convertire quadri(lista generica) in strutture piu' complesse (MultiTree)*/
        public static void ConvertToMultiRootTree(MultiRootTree mrt, List<Quadro> quadri)
        {
            List<Quadro> tmp = new List<Quadro>();
            // Works on a copy so that removals do not change the caller's list or the foreach
            // running over quadri.
            List<Quadro> lst = new List<Quadro>(quadri);

            //estrae tutti quei quadri che non sono presenti in nessuna lista child di qualche altro
            //quadro e li inserisce nella lista richiesta

            foreach (Quadro Quadro in quadri)
            {
                // A board is a root when no other board lists its ID in ChildID. A board that
                // lists its own ID does not count as its own parent.
                if (ContainedInOtherChilds(Quadro, quadri) == false)
                {

                    Node newNode = new Node();
                    newNode.Tag = Quadro;
                    newNode.Id = Quadro.ID;
                    mrt.AddNode(newNode);
                    tmp.Add(Quadro);
                    lst.Remove(Quadro);
                }
            }

            //il ciclo controlla se tutti i quadri sono corrisposti al loro quadro padre
            //in ordine da radice a foglie
            bool placed;
            do
            {
                placed = false;

                // Each pass places at most one board and then breaks, because removing from lst
                // inside its own foreach would invalidate the enumerator. A board whose parent is
                // not yet in the tree waits for a later pass.
                foreach (Quadro Quadro in lst)//nella lista degli elementi non striati cerca un parente,
                //se trovato gli assegna il nodo
                {

                    // Every board left in lst is listed as a child by some other board, so
                    // GetParent finds one. When several boards list it, the first in quadri is
                    // used.
                    Quadro prnt = GetParent(Quadro, quadri);

                    Node TreeParentNode = GetTreeNodebyQuadro(mrt, prnt.ID);
                    //se non trova nessun nodo che corrisponda al presunto parente continua nella la ricerca
                    if (TreeParentNode != null)
                    {
                        Node newNode = new Node();
                        newNode.Tag = Quadro;
                        newNode.Id = Quadro.ID;
                        mrt.AddNode(newNode, TreeParentNode);

                        tmp.Add(Quadro);
                        lst.Remove(Quadro);
                        placed = true;
                        break;
                    }

                }


            } while (placed && lst.Count > 0);



        }

        /*Funzione per convertire un multitree in una lista generica*/
        public static void ConvertToList(MultiRootTree mrt, List<Quadro> quadri)
        {
            // Clears the target, then fills it in depth-first order, roots in Roots order, with
            // each parent placed before its children.
            quadri.Clear();
            foreach (Node trn in mrt.Roots)
            {
                ConvertToList(trn, quadri);
            }
        }

        /*Funzione per convertire i nodi del multitree in lista generica*/
        public static void ConvertToList(Node node, List<Quadro> quadri)
        {

            // A Tag that is not a Quadro adds null to the list.
            Quadro Quadro = node.Tag as Quadro;
            quadri.Add(Quadro);


            foreach (Node Nodet in node.Child)
            {
                ConvertToList(Nodet, quadri);
            }
        }

        /*Funzione booleana che controlla se quel quadro è contenuto come elemento figlio in almeno un
         quadro della lista*/
        private static bool ContainedInOtherChilds(Quadro Quadro, List<Quadro> quadri)
        {
            foreach (Quadro _Quadro in quadri)
            {
                // Matching uses IDs rather than references. This skips self-references and treats
                // boards with equal IDs as the same board.
                if (Quadro.ID != _Quadro.ID)
                {
                    foreach (string id in _Quadro.ChildID)
                    {
                        if (id == Quadro.ID) return (true);
                    }
                }
            }
            return (false);
        }

        /*Funzione che data una lista di quadri cerca il padre di questo quadro*/
        private static Quadro GetParent(Quadro Quadro, List<Quadro> quadri)
        {
            foreach (Quadro _Quadro in quadri)
            {
                if (Quadro.ID != _Quadro.ID)
                {
                    foreach (string id in _Quadro.ChildID)
                    {
                        if (id == Quadro.ID) return (_Quadro);
                    }
                }
            }
            return (null);
        }

        /*Funzione che ritorna il nodo legato ad un determinato quadro dato un multitree di partenza*/
        static Node FindedNode;
        private static Node GetTreeNodebyQuadro(MultiRootTree mrt, string quadroID)
        {
            // The recursive overload returns its result through the static FindedNode, which is
            // reset here so a hit from an earlier search is not returned.
            FindedNode = null;
            foreach (Node trn in mrt.Roots)
            {

                GetTreeNodebyQuadro(trn, quadroID);
                if (FindedNode != null)
                    return (FindedNode);
            }
            return (null);
        }

        /*Procedura che scandisce un determinato nodo (inizialmente la radice) fino a quando non
         trova il nodo associato al quadro con quel determinato ID, assegnando nel caso positivo
         il nodo alla variabile FindedNode*/
        private static void GetTreeNodebyQuadro(Node n, string quadroID)
        {

            Quadro Quadro = n.Tag as Quadro;
            // A node whose Tag is not a Quadro is neither matched nor descended into, so its
            // subtree is never searched.
            if (Quadro != null)
            {
                if (Quadro.ID == quadroID)
                {
                    FindedNode = n; return;
                }
                foreach (Node tn in n.Child)
                {
                    GetTreeNodebyQuadro(tn, quadroID);

                }
            }
        }
    }
}
