/*
 * List entries that pair a value with the text shown. List controls display an item through
 * ToString, which gives Text, so the ID or TIPOLAV info travels along unseen and is read back from
 * the selected item. The copy constructors take the fields of an existing entry.
 */
namespace FppUI_cs
{
    /// <summary>A machining type in the wizard's type combo.</summary>
    public class ItemData
    {
        public int ID;
        public string Text;

        public ItemData(int id, string text)
        {
            ID = id;
            Text = text;
        }

        public ItemData(ItemData item) : this(item.ID, item.Text)
        {
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>A machining code in the wizard's code list.</summary>
    public class ItemDataLav
    {
        public Database.TIPOLAV Info;
        public string Text;

        public ItemDataLav(Database.TIPOLAV info, string text)
        {
            Info = info;
            Text = text;
        }

        public ItemDataLav(ItemDataLav item) : this(item.Info, item.Text)
        {
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
