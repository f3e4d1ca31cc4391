/*
 * Maps the library's pipe interfaces to their concrete classes through the base module's
 * RegisterType. Initialize only calls InitializeOnlyTypes, so both entry points register the same
 * six mappings.
 */
using RenraLio.Abstract.Pipe;
using RenraLio.Abstract.PipeInfo;
using RenraLio.Concrete.Pipe;
using RenraLio.Concrete.PipeInfo;
using OBVOLOR_Prism.Implementation;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace RenraLio.Module
{
    /// <summary>
    /// модуль библиотеки
    /// </summary>
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "RenraLioModule")]
    public class RenraLioModule : OBVOLOR_Module
    {
        /// <summary>
        /// конструктор модуля
        /// </summary>
        /// <param name="container">Контейнер внедрения</param>
        public RenraLioModule(IUnityContainer container)
            : base(container, null)
        {
        }

        /// <summary>
        /// инициализация обьектов
        /// </summary>
        public override void InitializeOnlyTypes()
        {
            RegisterType<IXEP_BasePipeInfo, OBVOLOR_BasePipeInfo>();
            RegisterType<IXEP_CommandProgress, OBVOLOR_CommandProgress>();
            RegisterType<IXEP_PipeInfoWriter, OBVOLOR_PipeInfoWriter>();
            // Both pipe servers read and write each message through IXEP_PipeString, calling
            // Resolve on their resolver for every command or connection.
            RegisterType<IXEP_PipeString, OBVOLOR_PipeString>();
            RegisterType<IXEP_PipeServer, OBVOLOR_PipeServer>();
            // The stop server answers each connection with one integer result, then closes that
            // pipe instance and opens a new one.
            RegisterType<IXEP_StopMessagePipeServer, OBVOLOR_StopMessagePipeServer>();
        }

        /// <summary>
        /// инициализация модуля
        /// </summary>
        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
