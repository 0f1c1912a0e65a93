/*
 * Exposes display strings from an embedded resource set, with one read-only static property per
 * key. The first read of any property creates the shared ResourceManager. Every lookup passes
 * resourceCulture, so setting Culture switches all properties at once, and leaving it null uses
 * the current thread's UI culture. Apart from the manager itself, nothing is stored here: each
 * property read performs a fresh lookup.
 */
namespace Norrarel.QuadroDrawer.Electric_Components {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceDisplayStrings {

        /// <summary>
        /// Created on the first read of ResourceManager and never reset afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null until Culture is set; it is passed as the culture argument of every GetString call.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// All members are static, so no instance is needed to read the strings.
        /// </summary>
        internal ResourceDisplayStrings() {
        }

        /// <summary>
        ///   Restituisce la classe ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager once, on the first read, from this class's assembly and its base
            // name; later reads return the stored instance.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Norrarel.QuadroDrawer.Electric_Components.ResourceDisplayStrings", typeof(ResourceDisplayStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse con tipo specifico.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Setting a specific culture makes every property below return that culture's text,
            // falling back through parent cultures to the neutral resources when a key is missing
            // there.
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property returns the string stored under its key, or null when the resource set has
        /// no such key.
        /// </summary>
        internal static string CDT {
            get {
                return ResourceManager.GetString("CDT", resourceCulture);
            }
        }

        internal static string CodiceArticolo {
            get {
                return ResourceManager.GetString("CodiceArticolo", resourceCulture);
            }
        }

        internal static string CodiceMorsetti {
            get {
                return ResourceManager.GetString("CodiceMorsetti", resourceCulture);
            }
        }

        internal static string CorrenteImpiego {
            get {
                return ResourceManager.GetString("CorrenteImpiego", resourceCulture);
            }
        }

        internal static string CorrenteNominale {
            get {
                return ResourceManager.GetString("CorrenteNominale", resourceCulture);
            }
        }

        internal static string CorrenteRegolata {
            get {
                return ResourceManager.GetString("CorrenteRegolata", resourceCulture);
            }
        }

        /// <summary>
        /// The property name replaces the space with an underscore, but the resource key itself is
        /// "Descrizione Linea" with a space, so renaming the key in the ResX means changing this
        /// literal.
        /// </summary>
        internal static string Descrizione_Linea {
            get {
                return ResourceManager.GetString("Descrizione Linea", resourceCulture);
            }
        }

        internal static string FasiLinea {
            get {
                return ResourceManager.GetString("FasiLinea", resourceCulture);
            }
        }

        internal static string IdiffTdiff {
            get {
                return ResourceManager.GetString("IdiffTdiff", resourceCulture);
            }
        }

        internal static string KuKc {
            get {
                return ResourceManager.GetString("KuKc", resourceCulture);
            }
        }

        internal static string LunghezzaLinea {
            get {
                return ResourceManager.GetString("LunghezzaLinea", resourceCulture);
            }
        }

        internal static string ModuloDifferenziale {
            get {
                return ResourceManager.GetString("ModuloDifferenziale", resourceCulture);
            }
        }

        internal static string PortataFase {
            get {
                return ResourceManager.GetString("PortataFase", resourceCulture);
            }
        }

        internal static string PotenzaEffettiva {
            get {
                return ResourceManager.GetString("PotenzaEffettiva", resourceCulture);
            }
        }

        internal static string PotenzaTotale {
            get {
                return ResourceManager.GetString("PotenzaTotale", resourceCulture);
            }
        }

        internal static string PotereInterruzione {
            get {
                return ResourceManager.GetString("PotereInterruzione", resourceCulture);
            }
        }

        /// <summary>
        /// The QM_ properties use their own names as keys, like every property here except
        /// Descrizione_Linea.
        /// </summary>
        internal static string QM_Altezza {
            get {
                return ResourceManager.GetString("QM_Altezza", resourceCulture);
            }
        }

        internal static string QM_BackUp {
            get {
                return ResourceManager.GetString("QM_BackUp", resourceCulture);
            }
        }

        internal static string QM_CorrenteNominale {
            get {
                return ResourceManager.GetString("QM_CorrenteNominale", resourceCulture);
            }
        }

        internal static string QM_DissTermica {
            get {
                return ResourceManager.GetString("QM_DissTermica", resourceCulture);
            }
        }

        internal static string QM_Larghezza {
            get {
                return ResourceManager.GetString("QM_Larghezza", resourceCulture);
            }
        }

        internal static string QM_Morsetti {
            get {
                return ResourceManager.GetString("QM_Morsetti", resourceCulture);
            }
        }

        internal static string QM_NomeQuadro {
            get {
                return ResourceManager.GetString("QM_NomeQuadro", resourceCulture);
            }
        }

        internal static string QM_Note {
            get {
                return ResourceManager.GetString("QM_Note", resourceCulture);
            }
        }

        internal static string QM_NumeroFile {
            get {
                return ResourceManager.GetString("QM_NumeroFile", resourceCulture);
            }
        }

        internal static string QM_NumeroModuli {
            get {
                return ResourceManager.GetString("QM_NumeroModuli", resourceCulture);
            }
        }

        internal static string QM_Porta {
            get {
                return ResourceManager.GetString("QM_Porta", resourceCulture);
            }
        }

        internal static string QM_PotereInterruzione {
            get {
                return ResourceManager.GetString("QM_PotereInterruzione", resourceCulture);
            }
        }

        internal static string QM_Profondita {
            get {
                return ResourceManager.GetString("QM_Profondita", resourceCulture);
            }
        }

        internal static string QM_ProtezioneNorma {
            get {
                return ResourceManager.GetString("QM_ProtezioneNorma", resourceCulture);
            }
        }

        internal static string QM_SezMinFase {
            get {
                return ResourceManager.GetString("QM_SezMinFase", resourceCulture);
            }
        }

        internal static string QM_SezMinNeutro {
            get {
                return ResourceManager.GetString("QM_SezMinNeutro", resourceCulture);
            }
        }

        internal static string QM_SezMinPE {
            get {
                return ResourceManager.GetString("QM_SezMinPE", resourceCulture);
            }
        }

        internal static string QM_TensioneEsercizio {
            get {
                return ResourceManager.GetString("QM_TensioneEsercizio", resourceCulture);
            }
        }

        internal static string QM_TipoChiusura {
            get {
                return ResourceManager.GetString("QM_TipoChiusura", resourceCulture);
            }
        }

        internal static string QM_TipoDistribuzione {
            get {
                return ResourceManager.GetString("QM_TipoDistribuzione", resourceCulture);
            }
        }

        internal static string QM_TipoInvolucro {
            get {
                return ResourceManager.GetString("QM_TipoInvolucro", resourceCulture);
            }
        }

        internal static string QM_TipoLaterale {
            get {
                return ResourceManager.GetString("QM_TipoLaterale", resourceCulture);
            }
        }

        internal static string SezioneFase {
            get {
                return ResourceManager.GetString("SezioneFase", resourceCulture);
            }
        }

        internal static string SezioneNeutro {
            get {
                return ResourceManager.GetString("SezioneNeutro", resourceCulture);
            }
        }

        internal static string SezionePE {
            get {
                return ResourceManager.GetString("SezionePE", resourceCulture);
            }
        }
    }
}
