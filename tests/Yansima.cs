using System.Reflection;

namespace Tests
{
    /// <summary>
    /// The tests reach a form's controls as its own code does, by the field the designer made.
    /// </summary>
    public static class Yansima
    {
        public static T Alan<T>(object form, string ad) =>
            (T)form.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
    }
}
