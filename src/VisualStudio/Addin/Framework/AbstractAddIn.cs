/*
 * Base add-in lifecycle shared by concrete add-ins. The constructor creates and loads the
 * add-in-wide store at once. Show asks the factory for a solution store, loads it if one exists,
 * builds one Context from both stores and hands it to every controller. Close closes all
 * controllers first, then saves the add-in store and, if Show created one, the solution store;
 * Disconnect simply delegates to Close.
 */
using System.Collections.Generic;

namespace Dorveren.VisualStudio.Addin.Framework
{
    public abstract class AbstractAddIn : IAddIn
    {
        private ContextFactory contextFactory;
        private List<Controller> controllers;
        private StoreFactory storeFactory;
        private Store addInStore;
        private Store solutionStore;

        public AbstractAddIn(ContextFactory contextFactory, List<Controller> controllers, StoreFactory storeFactory)
        {
            this.contextFactory = contextFactory;
            this.controllers = controllers;
            this.storeFactory = storeFactory;

            // Created and loaded during construction, so its properties exist before Show builds
            // any Context.
            addInStore = storeFactory.createAddInStore();
            addInStore.Load();
        }
        
        virtual public void Show()
        {
            SetControllersContext();
        }

        virtual public void Disconnect()
        {
            Close();
        }

        virtual public void Close()
        {
            CloseControllers();
            addInStore.Save();

            // solutionStore is null before the first Show, or when the factory found no solution.
            if (solutionStore != null)
            {
                solutionStore.Save();
            }
        }

        private void CloseControllers() {
            foreach (Controller controller in controllers)
            {
                controller.Close();
            }
        }

        private void SetControllersContext()
        {
            // A fresh solution store is requested on every Show, so it follows whatever solution
            // the factory sees at that moment.
            solutionStore = storeFactory.createSolutionStore();
            
            if (solutionStore != null)
            {
                solutionStore.Load();
            }

            Context context = contextFactory.createContext(addInStore, solutionStore);
            foreach (Controller controller in controllers)
            {
                // Assigning Context runs each controller's ContextRefreshed hook, so every
                // controller reacts to the new stores here.
                controller.Context = context;
            }
        }
    }
}
