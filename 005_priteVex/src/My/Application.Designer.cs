namespace priteVex.My {
    
    
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "10.0.0.0")]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal sealed partial class MyProject {
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class MyWebServices {
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            public override bool Equals(object o) {
                return base.Equals(global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(o));
            }
            
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }
            
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal new System.Type GetType() {
                return typeof(global::priteVex.My.MyProject.MyWebServices);
            }
            
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }
            
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            private static T Create__Instance__<T>(T instance) where T : new() {
                if ((instance == null)) {
                    return new T();
                }
                else {
                    return instance;
                }
            }
            
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            private void Dispose__Instance__<T>(ref T instance) {
                instance = default(T);
            }
            
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyWebServices() {
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;
            
            internal T GetInstance {
                [global::System.Diagnostics.DebuggerHiddenAttribute()]
                get {
                    T Answer = m_Context.Value;

                    if ((Answer == null)) {
                        Answer = new T();
                        m_Context.Value = Answer;
                    }

                    return Answer;
                }
            }
            
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
                m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
    }
}
namespace priteVex.My {
    
    internal sealed partial class MyProject {

        private static readonly global::priteVex.My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new global::priteVex.My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
        internal static global::priteVex.My.MyProject.MyWebServices WebServices {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_MyWebServicesObjectProvider.GetInstance;
            }
        }

        private static readonly global::priteVex.My.MyProject.ThreadSafeObjectProvider<global::priteVex.My.MyComputer> m_ComputerObjectProvider = new global::priteVex.My.MyProject.ThreadSafeObjectProvider<global::priteVex.My.MyComputer>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static global::priteVex.My.MyComputer Computer {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_ComputerObjectProvider.GetInstance;
            }
        }

        private static readonly global::priteVex.My.MyProject.ThreadSafeObjectProvider<global::priteVex.My.MyApplication> m_AppObjectProvider = new global::priteVex.My.MyProject.ThreadSafeObjectProvider<global::priteVex.My.MyApplication>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static global::priteVex.My.MyApplication Application {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_AppObjectProvider.GetInstance;
            }
        }

        private static readonly global::priteVex.My.MyProject.ThreadSafeObjectProvider<global::priteVex.My.MyProject.MyWebServices> m_MyWebServicesObjectProvider = new global::priteVex.My.MyProject.ThreadSafeObjectProvider<global::priteVex.My.MyProject.MyWebServices>();
    }
}
