/*
 * Represents one layout the user can pick by name and exposes a command that asks the
 * LayoutManager to load it.
 */
using System.Windows.Input;

namespace InstructorApplication
{
  class LayoutItem
  {
    string name;
    string fullName;
    LayoutManager layoutManager;
    RelayCommand loadCommand;

    public string Name { get { return name; } }

    public LayoutItem(LayoutManager layoutManager, string name)
    {
      this.layoutManager = layoutManager;
      this.name = name;
    }

    public LayoutItem(LayoutManager layoutManager, string name, string nameAndPath)
    {
      this.layoutManager = layoutManager;
      this.name = name;
      this.fullName = nameAndPath;
    }

    public ICommand LoadCommand
    {
      get
      {
        // The command is built on first access and then reused.
        if (loadCommand == null)
        {
          loadCommand = new RelayCommand((p) => { this.OnLoad(p); }, null);
        }
        return loadCommand;
      }
    }

    private void OnLoad(object parameter)
    {
      // A full path is set only by the three-argument constructor. When present, it loads a
      // scenario layout by path; otherwise the layout loads as a user layout by its short name.
      if (!string.IsNullOrEmpty(fullName))
      {
        layoutManager.LoadScenarioLayout(this.fullName);
      }
      else
      {
        layoutManager.LoadUserLayout(this.name);
      }
    }
  }
}
