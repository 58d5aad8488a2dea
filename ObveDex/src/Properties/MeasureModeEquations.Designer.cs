namespace ObveDex.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Wenn Sie an der Datei Änderungen vornehmen möchten, bearbeiten Sie die .ResX-Datei, und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MeasureModeEquations {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MeasureModeEquations() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Properties.MeasureModeEquations", typeof(MeasureModeEquations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FdRMS = sqrt((Itotal^2 - I0^2 - I0DC^2) / (Itotal^2 - I0^2)) ist..
        /// </summary>
        public static string FDrmsDesc {
            get {
                return ResourceManager.GetString("FDrmsDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S=3*V*I (sqrt(abs(Vab)^2+abs(Vbc)^2+abs(Vca)^2) = 3*Vrms(Vrms1+Vrms2+Vrms3)/3) ist..
        /// </summary>
        public static string FundDesc {
            get {
                return ResourceManager.GetString("FundDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fundamental Var-Hours ist..
        /// </summary>
        public static string FundName {
            get {
                return ResourceManager.GetString("FundName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die P = V1*I1*cos(φ1) ist..
        /// </summary>
        public static string P1Desc {
            get {
                return ResourceManager.GetString("P1Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die P = Vrms(V1 + V2 + V3)/3( cos(φ1) + cos(φ2) + cos(φ3))/3 ist..
        /// </summary>
        public static string PaDesc {
            get {
                return ResourceManager.GetString("PaDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PF = P1 / S1 (cos(1)*S1*cos(2)*S2)/(S1+S2) ist..
        /// </summary>
        public static string PF1Desc {
            get {
                return ResourceManager.GetString("PF1Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PF = sqrt(((P1+P2)/2)^2+((V1*I1*sin(φ1)+V2*I2*sin(φ2))/2)^2) / ((V1*I1+V2*I2)/2) ist..
        /// </summary>
        public static string PFaDesc {
            get {
                return ResourceManager.GetString("PFaDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PF = Pt / St ist..
        /// </summary>
        public static string PFtDesc {
            get {
                return ResourceManager.GetString("PFtDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die P = Vrms(V1 + V2 + V3)/3( cos(φ1) + cos(φ2) + cos(φ3))/3 ist..
        /// </summary>
        public static string PtDesc {
            get {
                return ResourceManager.GetString("PtDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q = V1*I1*sin(φ1) + V2*I2*sin(φ2) + V3*I3*sin(φ3) ist..
        /// </summary>
        public static string Q1Desc {
            get {
                return ResourceManager.GetString("Q1Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q = Vrms(V1 + V2 + V3)/3(sin(φ1) + sin(φ2) + sin(φ3))/3 ist..
        /// </summary>
        public static string QaDesc {
            get {
                return ResourceManager.GetString("QaDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q = Vrms(V1 + V2 + V3)/3(sin(φ1) + sin(φ2) + sin(φ3))/3 ist..
        /// </summary>
        public static string QtDesc {
            get {
                return ResourceManager.GetString("QtDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S = 3 * V * I ist..
        /// </summary>
        public static string S1Desc {
            get {
                return ResourceManager.GetString("S1Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q = V * I * sin(φ) ist..
        /// </summary>
        public static string S1pqDesc {
            get {
                return ResourceManager.GetString("S1pqDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S = 3*Vrms(I1 + I2 + I3)/3 ist..
        /// </summary>
        public static string SaDesc {
            get {
                return ResourceManager.GetString("SaDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S = Vrms * Irms ist..
        /// </summary>
        public static string StDesc {
            get {
                return ResourceManager.GetString("StDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Total RMS = sqrt(I0^2 + I0dc^2 + I1rms^2 + I2rms^2 + I3rms^2)) ist..
        /// </summary>
        public static string TDrmsDesc {
            get {
                return ResourceManager.GetString("TDrmsDesc", resourceCulture);
            }
        }
    }
}
