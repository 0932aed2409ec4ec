/*
 * Creates the four serial API layers by reflection and stores them on a ZWaveManager. Each step
 * reads an assembly with Assembly.LoadFrom, looks up a type by its full name, builds it with
 * Activator.CreateInstance, which needs a public parameterless constructor, and casts the result
 * to the layer interface. LoadAssemblies fills all four layers from fixed or caller-given names,
 * while LoadAssembly replaces a single one. None of these methods call the layers' Init methods,
 * so the manager must wire the layers together afterwards.
 */
using System;
using System.Reflection;

using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Runtime
{
	/// <summary>
	/// Contains utility methods for loading assemblies 
	/// for specified layers.
	/// </summary>
	public class RuntimeManager
	{
        /// <summary>
        /// Selects which manager property LoadAssembly replaces. ApplicationLayer is 0 and the
        /// others count up from 1 to 3 in declaration order, which differs from the order in which
        /// the layers are loaded.
        /// </summary>
        public enum Layers
        {
            ApplicationLayer = 0,
            TransportLayer,
            SessionLayer,
            FrameLayer
        }


        /// <summary>
        /// Loads the assemblies.
        /// </summary>
        /// <param name="zWaveManager"> The z wave manager object that layers will be assigned to. </param>
        public static void LoadAssemblies(ZWaveManager zWaveManager)
        {
            Assembly asm;
            // A relative file name like this one is resolved against the process's current
            // directory, which need not be the folder holding this assembly.
            asm = Assembly.LoadFrom("Pridevex.ZWave.SerialPortApplication.dll");
            // If the type name is not found, GetType returns null and CreateInstance throws; a
            // type that does not implement the interface fails the cast instead. A failure at any
            // step leaves the layers assigned before it in place on the manager.
            zWaveManager.ApplicationLayer = (IApplicationLayer) Activator.CreateInstance(asm.GetType("Pridevex.ZWave.SerialPortApplication.ApplicationLayer"));
            asm = Assembly.LoadFrom("Pridevex.ZWave.SerialPortTransport.dll");
            zWaveManager.TransportLayer = (ITransportLayer) Activator.CreateInstance(asm.GetType("Pridevex.ZWave.SerialPortTransport.TransportLayer"));
            asm = Assembly.LoadFrom("Pridevex.ZWave.SerialPortSession.dll");
            zWaveManager.SessionLayer = (ISessionLayer) Activator.CreateInstance(asm.GetType("Pridevex.ZWave.SerialPortSession.SessionLayer"));
            asm = Assembly.LoadFrom("Pridevex.ZWave.SerialPortFrame.dll");
            zWaveManager.FrameLayer = (IFrameLayer) Activator.CreateInstance(asm.GetType("Pridevex.ZWave.SerialPortFrame.FrameLayer"));
        }

        /// <summary>
        /// Creates an instance of the specified layer. 
        /// </summary>
        /// <param name="zWaveManager">The z wave manager object that layers will be assigned to.</param>
        /// <param name="layer">The enumerated layer that will be assigned.</param>
        /// <param name="layerDllName">The dll name containing the assembly.</param>
        /// <param name="layerInstanceName">The fully qualified path and name of layer to be instantiated.</param>
        public static void LoadAssembly(ZWaveManager zWaveManager, Layers layer, string layerDllName, string layerInstanceName)
        {
            Assembly asm;
            asm = Assembly.LoadFrom(layerDllName);
            // A Layers value outside the four named ones matches no case, so the assembly is still
            // loaded but no layer is changed.
            switch (layer)
            {
                case Layers.ApplicationLayer:
                    zWaveManager.ApplicationLayer = (IApplicationLayer)Activator.CreateInstance(asm.GetType(layerInstanceName));
                    break;
                case Layers.FrameLayer:
                    zWaveManager.FrameLayer = (IFrameLayer)Activator.CreateInstance(asm.GetType(layerInstanceName));
                    break;
                case Layers.SessionLayer:
                    zWaveManager.SessionLayer = (ISessionLayer)Activator.CreateInstance(asm.GetType(layerInstanceName));
                    break;
                case Layers.TransportLayer:
                    zWaveManager.TransportLayer = (ITransportLayer)Activator.CreateInstance(asm.GetType(layerInstanceName));
                    break;
            }
        }

        /// <summary>
        /// Follows the same sequence as the parameterless overload but takes the file and type
        /// names from the caller, loading in application, transport, session, frame order.
        /// </summary>
        internal static void LoadAssemblies(
            ZWaveManager zWaveManager,
            string applicationLayerDllName,
            string applicationLayerInstanceName,
            string transportLayerDllName,
            string transportLayerInstanceName,
            string sessionLayerDllName,
            string sessionLayerInstanceName,
            string frameLayerDllName,
            string frameLayerInstanceName
            )
        {
            Assembly asm;
            asm = Assembly.LoadFrom(applicationLayerDllName);
            zWaveManager.ApplicationLayer = (IApplicationLayer)Activator.CreateInstance(asm.GetType(applicationLayerInstanceName));
            asm = Assembly.LoadFrom(transportLayerDllName);
            zWaveManager.TransportLayer = (ITransportLayer)Activator.CreateInstance(asm.GetType(transportLayerInstanceName));
            asm = Assembly.LoadFrom(sessionLayerDllName);
            zWaveManager.SessionLayer = (ISessionLayer)Activator.CreateInstance(asm.GetType(sessionLayerInstanceName));
            asm = Assembly.LoadFrom(frameLayerDllName);
            zWaveManager.FrameLayer = (IFrameLayer)Activator.CreateInstance(asm.GetType(frameLayerInstanceName));
        }
    }
}
