/*
 * Keeps a pool of reusable MenuGrid instances of a configurable type, built through a cached
 * parameterless constructor. Grids move from the standby list to the deployed list when handed
 * out, and back when released, so existing grids are reused instead of rebuilt. Changing the grid
 * type, or finding that the most recently pooled grid has no window handle, empties the standby
 * list so fresh grids are built on demand. One grid is created up front when the type is first
 * used.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    /// <summary>
    /// This class allow specifying what is the <see cref="Syncfusion.Windows.Forms.Tools.XPMenus.MenuGrid"/> subclass that will be used by the menus.
    /// This is the only way to override a default behavior of the <see cref="Syncfusion.Windows.Forms.Tools.XPMenus.MenuGrid"/>.
    /// </summary>
    [Syncfusion.Documentation.DocumentationExcludeAttribute]
    public class XPMenuGridFactory
    {
        /// <summary>
        /// Grids ready for reuse. They are handed out from the end, so the most recently released
        /// grid is reused first.
        /// </summary>
        private static System.Collections.ArrayList standByGrids;
        /// <summary>
        /// Grids handed out and not yet released.
        /// </summary>
        private static System.Collections.ArrayList deployedGrids;
        private static System.Type menuGridType;
        /// <summary>
        /// Cached so new grids are built without looking up the constructor again.
        /// </summary>
        private static ConstructorInfo menuGridConstructorInfo = null;

        /// <summary>
        /// Gets or sets the specific type of <see cref="Syncfusion.Windows.Forms.Tools.XPMenus.MenuGrid"/> that the menus use.
        /// Use this property to initialize the factory to use your specific MenuGrid class.
        /// Default is <see cref="Syncfusion.Windows.Forms.Tools.XPMenus.MenuGrid"/>.
        /// </summary>
		/// <permission cref="System.Security.Permissions.SecurityPermission">
		/// for reflective access to the member.
		/// </permission>
        public static Type MenuGridType
        {
            get
            {
                return menuGridType;
            }

            set
            {
                // Checks run only when the type actually changes. The constructor lookup finds
                // only a public parameterless constructor.
                if(menuGridType != value)
                {
                    if(value == null)
                        throw new System.ArgumentException("value cannot be null");

                    Type mgt = typeof(MenuGrid);
                    if(!mgt.IsAssignableFrom(value))
                        throw new System.ArgumentException("Type: " + value.FullName + " should derive from " + mgt.FullName);

                    ConstructorInfo cInfo = value.GetConstructor(new Type[0]);

                    if(cInfo == null)
                        throw new System.ArgumentException("Type: " + value.FullName + " should have a default constructor.");
                    
                    // Constructor and type are stored together only after all checks pass, and
                    // then standby grids of the old type are dropped. Grids already deployed keep
                    // their type and rejoin the pool when released.
                    menuGridConstructorInfo = cInfo;
                    menuGridType = value;

                    // invalidate all grids that are in standby
                    ReleaseAllGrids();
                }
            }
        }

        static XPMenuGridFactory()
        {
            menuGridType = typeof(MenuGrid);
            menuGridConstructorInfo = menuGridType.GetConstructor(new Type[0]);

            standByGrids = new ArrayList(2);
            deployedGrids = new ArrayList(2);
            // Create 1 Menu grid as soon as the program starts in order to save
            // time when the first menus appear.
            standByGrids.Add(CreateMenuGridInstance());
        }

        private static MenuGrid CreateMenuGridInstance()
        {
            // Get a grid using reflection
            return menuGridConstructorInfo.Invoke(new object[0]) as MenuGrid;
        }

        internal static MenuGrid GetMenuGridToDeploy()
        {
            VerifyMenuStates(); //if their HWND have been destroyed, remove them from the list

            if(standByGrids.Count == 0)
                standByGrids.Add(CreateMenuGridInstance());
   
            // Takes the last grid, creating one first if the pool is empty, so a grid is always
            // returned.
            MenuGrid grid = (MenuGrid)standByGrids[standByGrids.Count-1];
            standByGrids.RemoveAt(standByGrids.Count-1);
            deployedGrids.Add(grid);

            return grid;
        }

        /// <summary>
        /// Checks only the last standby grid, which is the next one to be handed out, and drops the
        /// whole standby list if that grid's handle is gone.
        /// </summary>
        internal static void VerifyMenuStates()
        {
            // if the last instanciated object's handle has been destroyed
            // clear everything and start fresh

            if(standByGrids.Count > 0)
            {
                MenuGrid grid = (MenuGrid)standByGrids[standByGrids.Count-1];
                if(!grid.IsHandleCreated)
                {
                    ReleaseAllGrids();
                }
            }
        }

        internal static void ReleaseMenuGrid(MenuGrid menuGrid)
        {
            if(menuGrid != null)
            {
                // Deactivates the current cell and empties the model so the grid returns to the
                // pool blank. A null argument is ignored.
                menuGrid.CurrentCell.Deactivate(true);
                menuGrid.Model.Clear(true);
                menuGrid.Model.RowCount = 0;
                deployedGrids.Remove(menuGrid);
                standByGrids.Add(menuGrid);
            }
        }

        /// <summary>
        /// Releases all grids in standby
        /// </summary>
        public static void ReleaseAllGrids()
        {
            // Clears only the standby list. Deployed grids are untouched and rejoin the pool when
            // released.
            standByGrids.Clear();
        }

    }
}
