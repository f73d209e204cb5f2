/*
 * Lazily creates one T per closed type through double-checked locking in Instance. The protected
 * constructor throws until Instance has set its flag, so a subclass using it is first built
 * through Instance. The bool constructor skips that check.
 */
using System;

namespace SYRIVO.MELTENEX
{
      public abstract class Singleton<T> where T : new()
      {
          private static bool m_kamUeberInstanz = false;

          protected Singleton()
          {
              if (!m_kamUeberInstanz)
              {
                  throw new NotSupportedException("Nicht erlaubt");
              }
          }

          public Singleton(bool rueck)
          {

          }

          private static T m_instance;
          private static object syncLock = new object();

          public static T Instance
          {
              get
              {
                  if (m_instance == null)
                  {
                      lock (syncLock)
                      {
                          if (m_instance == null)
                          {
                              // Set before new T() so that the base constructor's check passes.
                              m_kamUeberInstanz = true;

                              m_instance = new T();
                          }
                      }
                  }

                  return m_instance;
              }
          }
      }
}
