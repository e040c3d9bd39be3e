// Stand-in for the Soomla store plug-in: only the namespaces that SSTouchScript's using lines name.
// Its buy buttons are empty and call nothing of the store.
namespace Soomla.Store {
}
